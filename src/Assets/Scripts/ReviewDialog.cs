/*
 * Decides when to ask the player for a store review and handles the two buttons. Show returns
 * whether the dialog opened. A yes answer is stored in PlayerPrefs and stops every later prompt.
 */
using UnityEngine;

public class ReviewDialog : MonoBehaviour {

	public GameObject frame;

	// Use this for initialization
	void Start () {
		frame.SetActive(false);
	}
	
	public bool Show() {

		// Once the review button has been pressed, Show returns false and the dialog stays hidden.
		if( PlayerPrefs.GetInt("APP_REVIEW", 0) == 1){
			return false;
		}

		// Only these exact counts open the dialog. For example, 3 shows it, while 4 or 5 do not.
		int reviewLaterNum = PlayerPrefs.GetInt("REVIEW_LATER_NUM", 0);
		//タイミング
		if(reviewLaterNum == 3 ||  reviewLaterNum == 6 ||  reviewLaterNum == 10
		  || reviewLaterNum == 20 || reviewLaterNum == 40 || reviewLaterNum == 100
		  || reviewLaterNum == 200 || reviewLaterNum == 300 || reviewLaterNum == 400
		  || reviewLaterNum == 500 ){

			frame.SetActive(true);
			return true;
		} else {
			return false;
		}
	}
	
	public void Hide() {
		frame.SetActive(false);
	}
	
	public void ClickReview() {
		AudioManager.Instance.SePlay (AudioManager.SE_INDEX.BT);
		Hide();

		//レビューはいを押したフラグ
		PlayerPrefs.SetInt("APP_REVIEW", 1);
		
		//アプリ評価画面へ
		Application.OpenURL("market://details?id=com.lormerio.pixeldash");

		//ゲームプレイポイントを進める
		int point =PlayerPrefs.GetInt( "GAME_PLAY_POINT", 0) + 1000;
		// Pressing review also adds 1000 to the saved play points, stored under the same key they
		// were read from.
		PlayerPrefs.SetInt( "GAME_PLAY_POINT", point );
	}
	
	public void ClickLater() {
		AudioManager.Instance.SePlay (AudioManager.SE_INDEX.BT);
		Hide();
	}
}
