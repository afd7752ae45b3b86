/*
 * Title-screen controller. Start sets up orientation, frame rate, gravity and a random background,
 * starts title music if needed, shows ads and applies one-time PlayerPrefs setup. Update handles
 * the Escape key. The Click handlers each play the button sound, then start the scene fade, open
 * help, show rankings or open share and store pages.
 */
using UnityEngine;
using System;
using System.Text;

public class TitleBase : MonoBehaviour
{

	public const int SCENE_TITLE = 0;

	public Fade fade;
	/// <summary>
	/// Static, so it lasts for the whole run: the text popup in Start appears only on the first
	/// title visit after launch.
	/// </summary>
	private static bool gameFirstFlg = false;

	/// <summary>
	/// Set once a scene change begins, so Escape is ignored during the fade.
	/// </summary>
	private bool load_flg;
	public HelpScene helpScene;

	[SerializeField]
	private GameObject[] mBackGround;

	[SerializeField]
	private GameObject mBackGroundParent;


void Start () {
		Screen.autorotateToLandscapeLeft = true;
		Screen.autorotateToLandscapeRight = true;
		Screen.autorotateToPortrait = false;
		Screen.autorotateToPortraitUpsideDown = false;
		Screen.orientation = ScreenOrientation.AutoRotation;

		// The manager persists across scenes, so returning to the title does not restart music
		// that is already playing.
		if(!AudioManager.Instance.IsBgmPlaying ( AudioManager.BGM_INDEX.TITLE ) )
		{
			AudioManager.Instance.BgmPlay ( AudioManager.BGM_INDEX.TITLE , true , 0f , 1f , 1f );
		}

		Application.targetFrameRate = 60;

		// Physics.gravity is global and stays in effect for scenes loaded afterwards.
		Physics.gravity = new Vector3 ( 0f , -80f , 0f );

		// Integer Random.Range excludes its maximum, so any background element can be chosen.
		GameObject obj = (GameObject)Instantiate ( mBackGround[UnityEngine.Random.Range(  0 , mBackGround.Length ) ] , new Vector3 () , new Quaternion () );
		obj.transform.parent = mBackGroundParent.transform;
		// Zeroing localPosition after reparenting places the background exactly at the parent's
		// position.
		obj.transform.localPosition = Vector3.zero;

		AdManager.Instance.ShowiMobileSpotIn ( AdManager.INTERSTITIAL_TYPE.TITLE );
		AdManager.Instance.ShowiMobileBanner ( true ,  AdManager.BANNER_POS.CENTER );

		if(Application.platform== RuntimePlatform.IPhonePlayer)
		{
			RankingUtility.Auth ();
		}

		// Runs only when the key is 0 or missing: it marks first play and writes 2000 to
		// GAME_PLAY_POINT.
		if(PlayerPrefs.GetInt ( Define.FirstPlay , 0 ) == 0 )
		{
			PlayerPrefs.SetInt ( Define.FirstPlay , 1 );
			PlayerPrefs.SetInt ( "GAME_PLAY_POINT" , 2000 );
		}

		if(PlayerPrefs.GetInt ( "UPDATE_VER103" , 0 ) == 0 )
		{
			PlayerPrefs.SetInt ( "UPDATE_VER103" , 1 );

			// One-time step that writes SELECT_CHARA_DATA back with its current value, so a
			// missing key is stored as 0 from then on.
			int charas = PlayerPrefs.GetInt ( "SELECT_CHARA_DATA" , 0 );
			PlayerPrefs.SetInt ( "SELECT_CHARA_DATA" , charas );
		}

        if (!gameFirstFlg)
        {
            gameFirstFlg = true;
            AdManager.Instance.ShowiMobileTextPopUp(0);
        }
}

	void Update()
	{
		if(Input.GetKeyUp(KeyCode.Escape) && !load_flg)
		{
			AudioManager.Instance.SePlay ( AudioManager.SE_INDEX.BT_CANCEL , false , 0f , 1f , 1f );

			// An open help panel takes priority: Escape just closes it and goes no further.
			if(helpScene.showFlg)
			{
				helpScene.Close ();
				return;
			}

			if ( Application.platform == RuntimePlatform.Android ) 
			{
				AdManager.Instance.ShowBead ();
			}

			if(Application.platform== RuntimePlatform.IPhonePlayer)
			{
				// Quits only on iPhone; other platforms stay on the title screen.
				Application.Quit ();
			}
		}
	}

	private void ClickStart()
	{
		AudioManager.Instance.SePlay ( AudioManager.SE_INDEX.BT , false , 0f , 1f , 1f );

		fade.StartFade ( "CharaSelect" );

		load_flg = true;

		AdManager.Instance.ShowiMobileBanner ( false ,  AdManager.BANNER_POS.CENTER );
	}

	private void ClickHelpScene()
	{
		AudioManager.Instance.SePlay ( AudioManager.SE_INDEX.BT , false , 0f , 1f , 1f );

		helpScene.Pop ();
	}

	private void ClickRankingScene()
	{
		AudioManager.Instance.SePlay ( AudioManager.SE_INDEX.BT , false , 0f , 1f , 1f );

		if(Application.platform== RuntimePlatform.Android)
		{
			// On Android the first tap only connects; a later tap, once connected, shows
			// leaderboard 0.
			if(!GameCenterManagerCustom.instance.IsConnect ())
			{
				GameCenterManagerCustom.instance.Connect ();
			}
			else
			{
				GameCenterManagerCustom.instance.ShowLeaderBoard ( 0 );
			}
		}
		if(Application.platform== RuntimePlatform.IPhonePlayer)
		{
			GameCenterManagerCustom.instance.ShowLeaderBoard ( 0 );
		}
	}

	private void ClickGoogle()
	{
		AudioManager.Instance.SePlay ( AudioManager.SE_INDEX.BT , false , 0f , 1f , 1f );

		if(Application.platform== RuntimePlatform.Android)
		{
			GameCenterManagerCustom.instance.Connect ();
		}
	}

	private void ClickTwitter()
	{
		AudioManager.Instance.SePlay ( AudioManager.SE_INDEX.BT , false , 0f , 1f , 1f );

		string text = "「ピクセルダッシュ」チョークダッシュDXとワギャンやパックマンが夢のコラボ！";
		string url1 = string.Empty;

		if(Application.platform== RuntimePlatform.Android)
		{
			url1 = "https://play.google.com/store/apps/details?id=com.lormerio.pixeldash";
		}
		if(Application.platform== RuntimePlatform.IPhonePlayer)
		{
			url1 = "https://itunes.apple.com/jp/app/pikuserudasshu/id1059584072?l=ja&ls=1&mt=8";
		}

		string text2 = "文房具系アプリでおなじみのNOTEWORKS！ホームページもチェック！";
		string url2 = "http://noteworks.example";

		// The whole message is escaped as one query value, so its spaces and Japanese text survive
		// in the URL.
		Application.OpenURL ( "http://twitter.com/intent/tweet?text=" + WWW.EscapeURL ( text + " " + url1 + " " + text2 + " " + url2 ) );
	}

	private void ClickLine()
	{
		AudioManager.Instance.SePlay ( AudioManager.SE_INDEX.BT , false , 0f , 1f , 1f );

		string text = "「ピクセルダッシュ」チョークダッシュDXとワギャンやパックマンが夢のコラボ！";
		string url1 = string.Empty;

		if(Application.platform== RuntimePlatform.Android)
		{
			url1 = "https://play.google.com/store/apps/details?id=com.lormerio.pixeldash";
		}
		if(Application.platform== RuntimePlatform.IPhonePlayer)
		{
			url1 = "https://itunes.apple.com/jp/app/pikuserudasshu/id1059584072?l=ja&ls=1&mt=8";
		}

		string text2 = "文房具系アプリでおなじみのNOTEWORKS！ホームページもチェック！";
		string url2 = "http://noteworks.example";

		// Same message as ClickTwitter, escaped with an explicit UTF-8 encoding.
		Application.OpenURL ( "http://line.naver.jp/R/msg/text/?" + WWW.EscapeURL ( text + " " + url1 + " " + text2 + " " + url2 , Encoding.UTF8 ) );
	}

	private void ClickLormerio()
	{
		AudioManager.Instance.SePlay ( AudioManager.SE_INDEX.BT , false , 0f , 1f , 1f );

				// Opens a store page matching the running platform; other platforms do nothing.
				if(Application.platform== RuntimePlatform.Android)
		{
			Application.OpenURL ( "https://play.google.com/store/apps/dev?id=DEVELOPER_ID" );
		}
		else if(Application.platform== RuntimePlatform.IPhonePlayer)
		{
			Application.OpenURL ( "https://itunes.apple.com/jp/artist/noteworks/idDEVELOPER_ID" );
		}
	}

}
