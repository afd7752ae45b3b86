/*
 * Starts hidden. When SKY_KIND is 2, it shows itself on a coin flip, or every time if MustRight is
 * set.
 */
using UnityEngine;

public class Map5RightControll : MonoBehaviour
{
	const int SKY_NIGHT = 2;
	
	//必ず右ルートに行く
	public bool MustRight = false;
	// Use this for initialization
	void Start ()
	{
		gameObject.SetActive(false);
		int Num = PlayerPrefs.GetInt("SKY_KIND",-1);
		if(Num == SKY_NIGHT)
		{
			int ran = Random.Range(0,2);
			if(ran == 0||MustRight)
			{
				gameObject.SetActive(true);
			}
		}
	}

}
