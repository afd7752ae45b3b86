using UnityEngine;

public class RivalText : MonoBehaviour {
	public GameObject frame;
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("SELECT_STAGE",1)!=8)
		{
			frame.SetActive(false);
		}else
		{
			if(PlayerPrefs.GetInt("SELECT_AREA",1)==7||PlayerPrefs.GetInt("SELECT_AREA",1)==8)//エンドレスもダメ!!
			{
				frame.SetActive(false);
			}
		}
	}
}
