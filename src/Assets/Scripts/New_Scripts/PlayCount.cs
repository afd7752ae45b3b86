/*
 * Shows the stored play count. In Japanese a counter suffix is added after the number; in other
 * languages the number is shown bare. A missing key shows "0".
 */
using UnityEngine;

public class PlayCount : MonoBehaviour {
	
	public TextMesh play_title_text;
	public TextMesh play_count_text;

	string language;
	
	void Start ()
	{
		language = Application.systemLanguage.ToString();

		if(language == "Japanese")
		{
			this.play_count_text.text = PlayerPrefs.GetString("DEFINE_PLAY_COUNT", "0") + "回";
		}
		else
		{
			this.play_count_text.text = PlayerPrefs.GetString("DEFINE_PLAY_COUNT", "0") + string.Empty;
		}
	}

	void Update () {
	
	}
}
