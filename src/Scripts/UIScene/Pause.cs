/*
 * Shows and hides the pause panel. StartPause(true) activates it, sets PauseFlg, freezes time with
 * timeScale 0 and shows the ad banner; StartPause(false) reverses each step. The retry button is
 * hidden in the bonus area. Each scene button restores timeScale to 1 and clears PauseFlg before
 * fading out, because timeScale is global and would otherwise stay frozen in the next scene.
 */
using UnityEngine;

public class Pause : MonoBehaviour {
	public Fade fade;

	public bool PauseFlg;

	public GameObject retryBt;

	void Start () {
		int selectArea = PlayerPrefs.GetInt ("SELECT_AREA");
		if (selectArea == Define.AREA_BONUS) {
			retryBt.SetActive( false );
		}
	}


	public void StartPause( bool flg ) {
		if( flg ){
			gameObject.SetActive(true);
			PauseFlg = true;
			Time.timeScale = 0.0f;
			AdManager.Instance.ShowiMobileBanner( true, AdManager.BANNER_POS.CENTER );
		}else{
			AdManager.Instance.ShowiMobileBanner( false, AdManager.BANNER_POS.CENTER );
			gameObject.SetActive(false);
			PauseFlg = false;
			Time.timeScale = 1.0f;
		}
	}

	private void ClickRetryBt(){
		AudioManager.Instance.SePlay(AudioManager.SE_INDEX.BT );
		PauseFlg = false;
		Time.timeScale = 1.0f;
		fade.StartFade( "GameScene");
		AdManager.Instance.ShowiMobileBanner( false, AdManager.BANNER_POS.CENTER );
		return;
	}

	private void ClickTitleBt(){
		AudioManager.Instance.SePlay(AudioManager.SE_INDEX.BT );
		PauseFlg = false;
		Time.timeScale = 1.0f;
		fade.StartFade( "Title");
		AdManager.Instance.ShowiMobileBanner( false, AdManager.BANNER_POS.CENTER );
		return;
	}

	/// <summary>
	/// Resumes play rather than reloading the scene; reloading is done by ClickRetryBt.
	/// </summary>
	private void ClickRestartBt(){
		AudioManager.Instance.SePlay(AudioManager.SE_INDEX.BT_CANCEL );
		StartPause( false );
	}

	private void ClickSelectBt(){
		AudioManager.Instance.SePlay(AudioManager.SE_INDEX.BT );
		PauseFlg = false;
		Time.timeScale = 1.0f;
		fade.StartFade( "CharaSelect");
		AdManager.Instance.ShowiMobileBanner( false, AdManager.BANNER_POS.CENTER );
		return;
	}

	private void ClickStageBt(){
		AudioManager.Instance.SePlay(AudioManager.SE_INDEX.BT );
		PauseFlg = false;
		Time.timeScale = 1.0f;
		fade.StartFade( "StageSelect");
		AdManager.Instance.ShowiMobileBanner( false, AdManager.BANNER_POS.CENTER );
		return;
	}
}
