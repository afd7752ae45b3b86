/*
 * Runs the character select screen. Start plays the title music, slides the screen in and loads
 * the point total from the PlayerPrefs key GAME_PLAY_POINT, capped at 9999999. Update re-reads
 * that key every frame, so any code that writes it (ads, debug buttons, unlocks) shows up within a
 * frame on every Point_Date text. The unlock flow crosses into UnlockLanguage: ClickUnlockBt fills
 * and opens its dialog, and that dialog calls back TryUnlock, TryUnlockStar or TryUnlockStarDebug
 * with the selected character index. On success the character is unlocked and its CHARA_UNLOCK_*
 * flag is saved. The parameterless Click methods play a sound, then open or close a dialog or fade
 * to another scene.
 */
using UnityEngine;

public class SelectBase : MonoBehaviour {

	public GameObject startBt;
	public GameObject unlockBt;
	public Fade fade;
	private Vector3 SelectPos;
	/// <summary>
	/// Set to true once a fade to another scene has started, so Escape presses are ignored during
	/// the transition.
	/// </summary>
	private bool load_flg = false;
	public UnlockLanguage unlocklanguage;
	/// <summary>
	/// Every text that shows the point total. Start and Update write "&lt;n&gt;P". TryUnlock and
	/// PlayPointUpdate write the bare number, which the next Update replaces with the suffixed
	/// form.
	/// </summary>
	public TextMesh[] Point_Date;
	/// <summary>
	/// Cached copy of GAME_PLAY_POINT. Update overwrites it from PlayerPrefs each frame, so the
	/// saved value is the one that counts.
	/// </summary>
	private int PlayPoint;
	/// <summary>
	/// When debugflg is set, Start writes debugpoint over the saved point total before reading it
	/// back.
	/// </summary>
	public int debugpoint;
	public bool debugflg;
	/// <summary>
	/// Indexed by the same character number as CharaStatus.StatusTable and the switch in
	/// SuccessUnlockChara.
	/// </summary>
	public CharaFrame[] Characters;
	public CharaFrameController charaflame;
	public SelectScroll scroll;
	public HelpScene helpScene;
	public GameObject selectScene;
	public GameObject pointDialog;

	public GameObject abilityBt;
	public GameObject abilityDialog;
	public TextMesh ability_0;
	public TextMesh ability_1;

	public GameObject iconAd;
	public GameObject movieAd;
	public GameObject rewardAd;
	// Use this for initialization
	void Start () {
		// BGM
		if( !AudioManager.Instance.IsBgmPlaying( AudioManager.BGM_INDEX.TITLE ) )
		{
			AudioManager.Instance.BgmPlay( AudioManager.BGM_INDEX.TITLE , true );
		}


		// Slides the screen in from local x = 200 to its placed position over 0.7 s.
		iTween.MoveFrom(selectScene, iTween.Hash("x", 200.0f,"time",0.7f, "islocal", true, "easetype", iTween.EaseType.easeOutQuad));

		// The start and unlock buttons pulse endlessly between full size and 0.95 scale, 0.4 s
		// each way.
		iTween.ScaleTo(startBt,iTween.Hash("x",0.95,"y",0.95,"time",0.4f,"looptype",iTween.LoopType.pingPong,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(unlockBt,iTween.Hash("x",0.95,"y",0.95,"time",0.4f,"looptype",iTween.LoopType.pingPong,"easetype",iTween.EaseType.linear));
		if(debugflg){
			PlayerPrefs.SetInt("GAME_PLAY_POINT",debugpoint);
		}
		PlayPoint = PlayerPrefs.GetInt("GAME_PLAY_POINT");
		// Caps and re-saves the stored total. For example, a stored 12000000 becomes 9999999.
		if (PlayPoint >= 9999999) {
			PlayPoint = 9999999;
			PlayerPrefs.SetInt("GAME_PLAY_POINT", PlayPoint);
		}
		for(int i = 0; i < Point_Date.Length; i++)
		{
			Point_Date[i].text = PlayPoint + "P";
		}

		pointDialog.SetActive(false);

		abilityDialog.SetActive(false);

		AdManager.Instance.ShowiMobileBanner(true,AdManager.BANNER_POS.LEFT);	//iMobile

		// デファインの星をチェックする
		DefineStageClear.CheckStarAll();

		// Shows the saved DEFINE_STAR_6LL count with a "K" suffix. It is read after
		// DefineStageClear.CheckStarAll() runs, and is set only here, once per scene load.
		starText.text = PlayerPrefs.GetInt( "DEFINE_STAR_6LL" , 0 ) + "K";
	}

	/// <summary>
	/// Accumulates frame time so that AdManager reward points are polled about once per second
	/// rather than every frame. Resetting to 0 drops any overshoot past 1 s.
	/// </summary>
	float intervalTime = 0;
	// Update is called once per frame
	void Update () {
		intervalTime += Time.deltaTime;
		if( intervalTime >= 1f )
		{
			intervalTime = 0f;
			AdManager.Instance.GetRewardPoint();
		}


		PlayPoint = PlayerPrefs.GetInt("GAME_PLAY_POINT");
		for(int i = 0; i < Point_Date.Length; i++)
		{
			Point_Date[i].text = PlayPoint + "P";
		}

		// SELECT_CHARA_DATA defaults to 0 when unset. The ability button is shown only if that
		// character's ability_flg is true, and its two texts are filled every frame, so the dialog
		// is already current when it opens.
		int charadata = PlayerPrefs.GetInt("SELECT_CHARA_DATA");
		if(CharaStatus.StatusTable[charadata].ability_flg){
			ability_0.text = CharaStatus.StatusTable[charadata].ability_text_1;
			ability_1.text = CharaStatus.StatusTable[charadata].ability_text_2;
			abilityBt.SetActive(true);
		}else{
			abilityBt.SetActive(false);
		}

		// In Unity, the Android back button arrives as Escape. If help is open it is closed;
		// otherwise, on Android only, AdManager.ShowBead is called.
		if(Input.GetKeyUp (KeyCode.Escape) && !load_flg) {
			AudioManager.Instance.SePlay( AudioManager.SE_INDEX.BT_CANCEL , false );
			if(helpScene.showFlg){
				//HelpClose
				helpScene.Close();
			}else if(Application.platform == RuntimePlatform.Android){
				AdManager.Instance.ShowBead();
			}
		}

		// The movie-ad button is hidden when video ads are unavailable, and the reward-ad button
		// moves to x = 0 to take its place. When video is available, the movie-ad button is shown
		// and the reward button moves to x = 20. The activeSelf checks make this run only on a
		// change, not every frame.
		if( AdManager.Instance.IsVideoAdsEffectively() == false )
		{
			if( movieAd.activeSelf == true )
			{
				movieAd.SetActive( false );
				rewardAd.transform.localPosition = new Vector3(  0f , 2f , -0.1f );
			}
		}
		else
		{
			if( movieAd.activeSelf == false )
			{
				movieAd.SetActive( true );
				rewardAd.transform.localPosition = new Vector3( 20f , 2f , -0.1f );
			}
		}
	}
	/// <summary>
	/// Order matters here: scrolling is turned off before the slide-out to x = -200 and the fade to
	/// "StageSelect", and load_flg then locks out Escape. The cached point total is written back
	/// before leaving.
	/// </summary>
	void ClickGoGameScene(){
		AudioManager.Instance.SePlay( AudioManager.SE_INDEX.BT , false );
		scroll.ScrollOff();

		iTween.MoveTo(selectScene,iTween.Hash("x", (-200.0f),"time",0.7f, "islocal", true, "easetype", iTween.EaseType.easeOutQuad));
		fade.StartFade("StageSelect");
		load_flg = true;
		AdManager.Instance.ShowiMobileBanner(false,AdManager.BANNER_POS.CENTER);	//iMobile

		//Point
		PlayerPrefs.SetInt("GAME_PLAY_POINT",PlayPoint);
	}

	void ClickHelpScene(){
		AudioManager.Instance.SePlay( AudioManager.SE_INDEX.BT , false );
		helpScene.Pop();
	}

	/// <summary>
	/// Same exit as ClickGoGameScene, but to "Title", and without saving points or turning off
	/// scrolling.
	/// </summary>
	void ClickGoTitleScene(){
		AudioManager.Instance.SePlay( AudioManager.SE_INDEX.BT , false );

		iTween.MoveTo(selectScene,iTween.Hash("x", (-200.0f),"time",0.7f, "islocal", true, "easetype", iTween.EaseType.easeOutQuad));
		fade.StartFade("Title");
		load_flg = true;
		AdManager.Instance.ShowiMobileBanner(false,AdManager.BANNER_POS.CENTER);	//iMobile
	}

	void OpenUnlockSuccessDialog(){
		unlocklanguage.ShowSuccess();
	}

	/// <summary>
	/// All four dialog-closing handlers re-enable scrolling (turned off by ClickUnlockBt) and hide
	/// every unlock panel. Only Cancel plays the cancel sound.
	/// </summary>
	void ClickUnlockOk(){
		AudioManager.Instance.SePlay( AudioManager.SE_INDEX.BT , false );
		scroll.ScrollOn();
		unlocklanguage.Hidden();
	}

	void ClickUnlockCancel(){
		AudioManager.Instance.SePlay( AudioManager.SE_INDEX.BT_CANCEL , false );
		scroll.ScrollOn();
		unlocklanguage.Hidden();
	}


	void ClickUnlockSuccess(){
		AudioManager.Instance.SePlay( AudioManager.SE_INDEX.BT , false );
		scroll.ScrollOn();
		unlocklanguage.Hidden();
	}

	void ClickUnlockFailure(){
		AudioManager.Instance.SePlay( AudioManager.SE_INDEX.BT , false );
		scroll.ScrollOn();
		unlocklanguage.Hidden();
	}

	/// <summary>
	/// Switching must run before ShowCheck. It stores the selected character number that ShowCheck
	/// uses to choose between the point-cost panel and the star panel.
	/// </summary>
	void ClickUnlockBt(){
		AudioManager.Instance.SePlay( AudioManager.SE_INDEX.BT , false );
		scroll.ScrollOff();
		unlocklanguage.Switching();
		unlocklanguage.ShowCheck();
	}
	/// <summary>
	/// Points are spent only if the balance covers the cost; an equal balance is enough. For
	/// example, 1200 points and a cost of 1000 leave 200, the character is unlocked and saved, and
	/// the dialog closes. Otherwise nothing is spent and the failure panel opens.
	/// </summary>
	public void TryUnlock(int i){
		int nowpoint = CharaStatus.StatusTable[i].point;
		if (PlayPoint >= nowpoint) {
			PlayPoint -= nowpoint;
			Characters[i].UnlockChara();
			SuccessUnlockChara(i);
			PlayerPrefs.SetInt("GAME_PLAY_POINT",PlayPoint);
			for(int j = 0; j < Point_Date.Length; j++)
			{
				Point_Date[j].text = "" + PlayPoint;
			}
			unlocklanguage.Hidden();
		} else {
			unlocklanguage.ShowFailure();
		}
	}

	/// <summary>
	/// Compares the saved DEFINE_STAR_6LL total against the character's star requirement. Stars are
	/// only checked, never deducted.
	/// </summary>
	public void TryUnlockStar(int i){
		int nowstar = CharaStatus.StatusTable[i].star;
		if ( PlayerPrefs.GetInt( "DEFINE_STAR_6LL" , 0 ) >= nowstar) {
			Characters[i].UnlockChara();
			SuccessUnlockChara(i);
			unlocklanguage.Hidden();
		} else {
			unlocklanguage.ShowFailure();
		}
	}

	/// <summary>
	/// Unlocks and saves with no point or star check.
	/// </summary>
	public void TryUnlockStarDebug(int i){
		Characters[i].UnlockChara();
		SuccessUnlockChara(i);
		unlocklanguage.Hidden();
	}

	/// <summary>
	/// Maps the character index to its saved flag. Indices 0–3 go to EX4 down to EX1 (reversed).
	/// Indices 4–17 go to CHARA_UNLOCK_1 through CHARA_UNLOCK_14, that is, index minus 3 (index 9
	/// gives CHARA_UNLOCK_6). Any other index saves nothing.
	/// </summary>
	void SuccessUnlockChara(int i){
		switch(i){
		case 0:
			PlayerPrefs.SetInt("CHARA_UNLOCK_EX4", (1));
			break;
		case 1:
			PlayerPrefs.SetInt("CHARA_UNLOCK_EX3", (1));
			break;
		case 2:
			PlayerPrefs.SetInt("CHARA_UNLOCK_EX2", (1));
			break;
		case 3:
			PlayerPrefs.SetInt("CHARA_UNLOCK_EX1", (1));
			break;
		case 4:
			PlayerPrefs.SetInt("CHARA_UNLOCK_1", (1));
			break;
		case 5:
			PlayerPrefs.SetInt("CHARA_UNLOCK_2", (1));
			break;
		case 6:
			PlayerPrefs.SetInt("CHARA_UNLOCK_3", (1));
			break;
		case 7:
			PlayerPrefs.SetInt("CHARA_UNLOCK_4", (1));
			break;
		case 8:
			PlayerPrefs.SetInt("CHARA_UNLOCK_5", (1));
			break;
		case 9:
			PlayerPrefs.SetInt("CHARA_UNLOCK_6", (1));
			break;
		case 10:
			PlayerPrefs.SetInt("CHARA_UNLOCK_7", (1));
			break;
		case 11:
			PlayerPrefs.SetInt("CHARA_UNLOCK_8", (1));
			break;
		case 12:
			PlayerPrefs.SetInt("CHARA_UNLOCK_9", (1));
			break;
		case 13:
			PlayerPrefs.SetInt("CHARA_UNLOCK_10", (1));
			break;
		case 14:
			PlayerPrefs.SetInt("CHARA_UNLOCK_11", (1));
			break;
		case 15:
			PlayerPrefs.SetInt("CHARA_UNLOCK_12", (1));
			break;
		case 16:
			PlayerPrefs.SetInt("CHARA_UNLOCK_13", (1));
			break;
		case 17:
			PlayerPrefs.SetInt("CHARA_UNLOCK_14", (1));
			break;
		}
	}

	/// <summary>
	/// Adds addpoint to the cached total and saves it. A negative value subtracts. The 9999999 cap
	/// is applied only in Start.
	/// </summary>
	public void PlayPointUpdate(int addpoint){
		PlayPoint += addpoint;
		PlayerPrefs.SetInt("GAME_PLAY_POINT",PlayPoint);
		for(int i = 0; i < Point_Date.Length; i++)
		{
			Point_Date[i].text = "" + PlayPoint;
		}
	}

	public int GetPlayPoint(){
		return PlayPoint;
	}


	/// <summary>
	/// Opens the dialog that offers a video ad or the offer wall. Choosing either one, or Cancel,
	/// closes it.
	/// </summary>
	void ClickIconAd(){
		AudioManager.Instance.SePlay(AudioManager.SE_INDEX.BT,false);
		pointDialog.SetActive(true);
	}

	void ClickPointMovie(){
		AudioManager.Instance.SePlay(AudioManager.SE_INDEX.BT,false);
		AdManager.Instance.PlayVideoAd();
		pointDialog.SetActive(false);
	}

	void ClickPointReward(){
		AudioManager.Instance.SePlay(AudioManager.SE_INDEX.BT,false);
		AdManager.Instance.ShowTapjoyOfferWall();
		pointDialog.SetActive(false);
	}

	void ClickPointCancel(){
		AudioManager.Instance.SePlay(AudioManager.SE_INDEX.BT_CANCEL,false);
		pointDialog.SetActive(false);
	}

	void ClickAbility(){
		AudioManager.Instance.SePlay(AudioManager.SE_INDEX.BT,false);
		abilityDialog.SetActive(true);
	}

	void ClickAbilityOk(){
		AudioManager.Instance.SePlay(AudioManager.SE_INDEX.BT_CANCEL,false);
		abilityDialog.SetActive(false);
	}


	void ClickDebug(){
		Define.DebugFlg = !Define.DebugFlg;
	}

	/// <summary>
	/// Writes straight to PlayerPrefs instead of PlayPoint. Update picks up the new total on the
	/// next frame.
	/// </summary>
	void ClickDebug5000(){
		AudioManager.Instance.SePlay(AudioManager.SE_INDEX.BT,false);
		int point = PlayerPrefs.GetInt("GAME_PLAY_POINT",0);
		point += 5000;
		PlayerPrefs.SetInt("GAME_PLAY_POINT",point);
		PointGetManager.Instance.Show( 5000 );
	}

	void ClickDebug0(){
		AudioManager.Instance.SePlay(AudioManager.SE_INDEX.BT,false);
		int point = 0;
		PlayerPrefs.SetInt("GAME_PLAY_POINT",point);
	}

	/// <summary>
	/// Clears all 18 unlock flags, then reloads the current scene so the select screen starts again
	/// from the saved state.
	/// </summary>
	void ClickDebugAllLock(){
		AudioManager.Instance.SePlay(AudioManager.SE_INDEX.BT,false);
		PlayerPrefs.SetInt("CHARA_UNLOCK_1", 0);
		PlayerPrefs.SetInt("CHARA_UNLOCK_2", 0);
		PlayerPrefs.SetInt("CHARA_UNLOCK_3", 0);
		PlayerPrefs.SetInt("CHARA_UNLOCK_4", 0);
		PlayerPrefs.SetInt("CHARA_UNLOCK_5", 0);
		PlayerPrefs.SetInt("CHARA_UNLOCK_6", 0);
		PlayerPrefs.SetInt("CHARA_UNLOCK_7", 0);
		PlayerPrefs.SetInt("CHARA_UNLOCK_8", 0);
		PlayerPrefs.SetInt("CHARA_UNLOCK_9", 0);
		PlayerPrefs.SetInt("CHARA_UNLOCK_10", 0);
		PlayerPrefs.SetInt("CHARA_UNLOCK_11", 0);
		PlayerPrefs.SetInt("CHARA_UNLOCK_12", 0);
		PlayerPrefs.SetInt("CHARA_UNLOCK_13", 0);
		PlayerPrefs.SetInt("CHARA_UNLOCK_14", 0);
		PlayerPrefs.SetInt("CHARA_UNLOCK_EX1", 0);
		PlayerPrefs.SetInt("CHARA_UNLOCK_EX2", 0);
		PlayerPrefs.SetInt("CHARA_UNLOCK_EX3", 0);
		PlayerPrefs.SetInt("CHARA_UNLOCK_EX4", 0);

		Application.LoadLevel(Application.loadedLevel);
	}

	public TextMesh starText;
}
