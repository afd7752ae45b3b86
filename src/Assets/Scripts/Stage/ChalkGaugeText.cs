/*
 * Sets this object's TextMesh once at Start: the Japanese string when the system language is
 * Japanese, the English string for any other language.
 */
using UnityEngine;

public class ChalkGaugeText : MonoBehaviour {

	// Use this for initialization
	private TextMesh text_mesh;
	public string Japanese = "";
	public string English = "";

	public string JapaneseWhite = "";
	public string EnglishWhite = "";
	void Start () {
		text_mesh = gameObject.GetComponent<TextMesh>();
			string tmpLanguage = Application.systemLanguage.ToString();
			
			//日本語
			if (tmpLanguage == "Japanese") {
				text_mesh.text = Japanese;
			} else {
				text_mesh.text = English; //英語、それ以外(統一)
			}
	}
}
