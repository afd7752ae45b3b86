/*
 * Hides the object unless both saved SELECT_AREA and SELECT_STAGE equal 1; a missing key reads as
 * 0 and also hides it.
 */
using UnityEngine;

public class TutorialPoint : MonoBehaviour {

	public int kind = 0;
	// Use this for initialization
	void Start () {
		int selectArea = PlayerPrefs.GetInt("SELECT_AREA");
		int selectStage = PlayerPrefs.GetInt("SELECT_STAGE");
		if (selectArea != 1 || selectStage != 1 ) {
			this.gameObject.SetActive(false);
		}
	}
}
