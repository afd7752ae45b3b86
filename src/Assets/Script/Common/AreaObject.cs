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
		if(area==1&&!forest)
		{
			 this.gameObject.SetActive(false);
		}
		if(area==3&&!river)
		{
			this.gameObject.SetActive(false);
		}
		if(area==2&&!snow)
		{
			this.gameObject.SetActive(false);
		}
		if(area==4&&!cave)
		{
			this.gameObject.SetActive(false);
		}
		if(area==6&&!town)
		{
			this.gameObject.SetActive(false);
		}
		if(area==7&&!endless)
		{
			this.gameObject.SetActive(false);
		}
		if(area==8&&!bonus)
		{
			this.gameObject.SetActive(false);
		}
	}
}
