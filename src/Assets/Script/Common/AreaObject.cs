/*
 * Deactivates this object at start if the saved area, default 1, is one of the seven known areas
 * whose flag is not ticked. Any other area value leaves it active.
 */
using UnityEngine;

public class AreaObject : MonoBehaviour {
	//怖いから定数です。
	const int SKY_NOON =0;    // 昼の空
	const int SKY_EVENING=1;  // 夕方の空
	const int SKY_NIGHT=2;    // 夜の空
	
	[SerializeField]bool forest;
	[SerializeField]bool river;
	[SerializeField]bool snow;
	[SerializeField]bool cave;	
	[SerializeField]bool town;
	[SerializeField]bool endless;
	[SerializeField]bool bonus;
	// Use this for initialization
	void Start () {
		var area =PlayerPrefs.GetInt("SELECT_AREA",1);
		if(area==Define.AREA_FOREST&&!forest)
		{
			 this.gameObject.SetActive(false);
		}
		if(area==Define.AREA_RIVER&&!river)
		{
			this.gameObject.SetActive(false);
		}
		if(area==Define.AREA_SNOW&&!snow)
		{
			this.gameObject.SetActive(false);
		}
		if(area==Define.AREA_CAVE&&!cave)
		{
			this.gameObject.SetActive(false);
		}
		if(area==Define.AREA_TOWN&&!town)
		{
			this.gameObject.SetActive(false);
		}
		if(area==Define.AREA_ENDLESS&&!endless)
		{
			this.gameObject.SetActive(false);
		}
		if(area==Define.AREA_BONUS&&!bonus)
		{
			this.gameObject.SetActive(false);
		}
	}
}
