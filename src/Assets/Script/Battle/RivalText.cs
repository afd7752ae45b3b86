/*
 * Hides the rival frame unless the stage is 8 and the area is neither endless nor bonus, matching
 * RivalBalloon.
 */
using UnityEngine;

public class RivalText : MonoBehaviour {
	public GameObject frame;
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("SELECT_STAGE",1)!=Define.STAGE_8)
		{
			frame.SetActive(false);
		}else
		{
			if(PlayerPrefs.GetInt("SELECT_AREA",1)==Define.AREA_ENDLESS||PlayerPrefs.GetInt("SELECT_AREA",1)==Define.AREA_BONUS)//エンドレスもダメ!!
			{
				frame.SetActive(false);
			}
		}
	}
}
