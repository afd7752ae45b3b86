/*
 * Shows one marker per stage of an area, visible only when that stage's saved clear flag is
 * nonzero. Every physics step it copies the AreaCheck button tint to each marker, so the markers
 * pulse with the button.
 */
using UnityEngine;

public class ClearTriangle : MonoBehaviour {

	public AreaCheck areaCheck = null;
	public int selectArea = 1;

	public tk2dSprite[] triangleList = null;
	// Use this for initialization
	void Start () {
		for (int i = 0; i < triangleList.Length; i++) {
			int stage = i + 1;
			if (PlayerPrefs.GetInt("DEFINE_CLEAR_" + selectArea + "_" + stage , 0) == 0) {
				triangleList[i].gameObject.SetActive(false);
			} else {
				triangleList[i].gameObject.SetActive(true);
			}
		}
	}	
	// Update is called once per frame
	void FixedUpdate () {
		for (int i = 0; i < triangleList.Length; i++) {
			triangleList[i].color = areaCheck.btColor;
		}
	}
}
