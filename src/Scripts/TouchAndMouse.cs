/*
 * Runs the in-game loop for the player. Each FixedUpdate pushes the player right up to a target
 * speed, or left in a river, and tracks the furthest x reached. It kills a player who falls too
 * far behind that point and eases the camera after the player. Start sets the base speed from the
 * selected character and picks the music for the area and stage. Update and PauseButtonClick
 * toggle the Pause panel unless the result window is shown, and the app being paused by the system
 * also pauses the game.
 */
using UnityEngine;
using System.Collections;

public class TouchAndMouse : MonoBehaviour {
	private const float LINE_THICKNESS = 1f;	//線の太さ

	private const int STATE_NONE = 0;		//通常状態
	private const int STATE_TOUCH = 1;		//チャージ中

	public bool SCROLL_FLG;

	public float SCROLL_SPEED = 0.3f;

	private float PlayerSpeed;
	private float DefaultPlayerSpeed = 120f;
	private float DefaultPlayerMaxSpeed = 190f;
	private const float RIVER_MOVE = -65f;

	public MapManager MapManagerSc;
	public Player player;
	public Rival rival;
	public GameObject playerOb;
	public ChalkLineManager chalk_line_manager;
	public Pause pause;
	public Result result;

	public CannonBt cannon_bt;

	public float CannonPowerSoundTime;

	public const float CAMERAPOINTX = 10f;
	public const float CANBACK = 50f;

	private float MaxXNow = 0;

	public void SpeedChange(){
		StartCoroutine( "SC" );
	}

	private IEnumerator SC(){
		// Waits one frame, then raises the speeds. With the default level 1 this adds 8 to the
		// base and 12 to the cap.
		yield return 0;

		int defSpeed = PlayerPrefs.GetInt( "STATUS_US_SPEED", 1);
		float addSpeed = ( defSpeed *10 ) * 0.8f;
		DefaultPlayerSpeed += addSpeed;
		DefaultPlayerMaxSpeed += addSpeed * 1.5f;
		
	}




	private void Start(){		
		// The base speed is 100 plus three times the character's speed stat, so a stat of 10 gives
		// 130.
		DefaultPlayerSpeed = 100 + CharaStatus.StatusTable[ PlayerPrefs.GetInt( "SELECT_CHARA_DATA" , 0 ) ].speed * 3;

		Time.timeScale = 1.0f;

        Camera.main.transform.position = new Vector3( player.transform.position.x - 12, Camera.main.transform.position.y, Camera.main.transform.position.z );
		MaxXNow = player.transform.position.x;

		//BGM
		int nowArea = PlayerPrefs.GetInt( "SELECT_AREA" );
		int nowStage = PlayerPrefs.GetInt( "SELECT_STAGE" );
		// Stage 8 of the normal areas gets the boss theme, while endless and bonus keep their own
		// music.
		if( nowStage == Define.STAGE_8 && ( nowArea != Define.AREA_ENDLESS && nowArea != Define.AREA_BONUS ) ){
			AudioManager.Instance.BgmPlay( AudioManager.BGM_INDEX.BOSS,true );
		}else{
			switch( nowArea ){
				case Define.AREA_FOREST:
					AudioManager.Instance.BgmPlay( AudioManager.BGM_INDEX.AREA_1,true );
					break;	
				case Define.AREA_RIVER:
					AudioManager.Instance.BgmPlay( AudioManager.BGM_INDEX.AREA_2,true );
					break;
				case Define.AREA_SNOW:
					AudioManager.Instance.BgmPlay( AudioManager.BGM_INDEX.AREA_3,true );
					break;
				case Define.AREA_CAVE:
					AudioManager.Instance.BgmPlay( AudioManager.BGM_INDEX.AREA_4,true );
					break;	
				case Define.AREA_SAD:
					AudioManager.Instance.BgmPlay( AudioManager.BGM_INDEX.AREA_5,true );
					break;
				case Define.AREA_TOWN:
					AudioManager.Instance.BgmPlay( AudioManager.BGM_INDEX.AREA_6,true );
					break;
				case Define.AREA_ENDLESS:
					AudioManager.Instance.BgmPlay( AudioManager.BGM_INDEX.ENDLESS,true );
					break;
				case Define.AREA_BONUS:
					AudioManager.Instance.BgmPlay( AudioManager.BGM_INDEX.BONUS,true );
					break;
			}
		}
	}

	private void OnApplicationPause(bool p) {
		// Going to the background pauses the game unless the result screen is up.
		if( p && player.PlayerState != Player.STATE_RESULT ){
			pause.StartPause(true);
		}
	}
	
	private void FixedUpdate(){
		
		if( SCROLL_FLG && player.PlayerState != Player.STATE_RESULT ){
			//プレイヤーが動いたら画面追従
			if( player.PlayerState != Player.STATE_START &&
			    !player.fallreturn &&
				player.noDashTime <= 0){
				// In a river and below height 22, the player is pushed left instead of forward,
				// except for character 14.
				if( player.RiverFlg && playerOb.transform.position.y < 22f && player.CharaData != 14 ){	//JETの時は浮かない
					player.PlayerMove( new Vector3( -70f ,0f,0.0f), ForceMode.Acceleration );
				}else{
					if( player.foot.LandFlg ) {
						PlayerSpeed = DefaultPlayerSpeed;
					}else{
						PlayerSpeed = DefaultPlayerSpeed * 0.9f;
					}

					// 加速量補正
					if( PlayerSpeed > DefaultPlayerMaxSpeed ){
						PlayerSpeed = DefaultPlayerMaxSpeed;
					}

					// Force is added only while the player is slower than the target, so speed
					// settles near it. The acceleration is twice the target, so a target of 120
					// gives 240.
					if( player.GetSpeed() <= PlayerSpeed ){
						float moveplus = PlayerSpeed * 2.0f;
						player.PlayerMove(Vector3.right * moveplus ,ForceMode.Acceleration);
					}
				}
			}

			//最大スピード更新
			if( MaxXNow < player.transform.position.x ){
				MaxXNow = player.transform.position.x;
			}

			//カメラ移動
			float camX;
			// Normally the camera aims 10 left of the player. Once the player lags more than 40
			// behind MaxXNow, that offset shrinks: with a max of 200 and the player at 150, the
			// camera aims at 150 itself.
			if( MaxXNow - 40.0f > player.transform.position.x){
				camX = player.transform.position.x - ( CAMERAPOINTX - ( MaxXNow - 40.0f - player.transform.position.x ) ) ;
			}else{
				camX = player.transform.position.x - CAMERAPOINTX;
			}
			int nowArea = PlayerPrefs.GetInt( "SELECT_AREA" );
			if( nowArea != Define.AREA_BONUS ){
				// Falling more than 50 behind the furthest x kills the player, except in the bonus
				// area. The tip shown depends on whether the area is the river.
				if( MaxXNow - CANBACK > player.transform.position.x){
					if(PlayerPrefs.GetInt( "SELECT_AREA" ) == Define.AREA_RIVER){
						player.result.mResultTips.State = ResultTips.DEAD_RIVER;
					}else{
						player.result.mResultTips.State = ResultTips.DEAD_OVERLINE;
					}
					player.Dead( false , 0.0f );
				}
			}

			//ライバル目線
			if( Define.DebugRivalView ){
				player.gameObject.SetActive(false);
				camX = rival.transform.position.x - CAMERAPOINTX;
			}

			//左端制限
			if( camX < 130.0f ){
				camX = 130f;
				Camera.main.transform.position = new Vector3( camX , Camera.main.transform.position.y, Camera.main.transform.position.z );
			}else{
				float cameraX = Camera.main.transform.position.x;
				cameraX += (camX - cameraX) * ( CAMERAPOINTX * Time.deltaTime );
				Camera.main.transform.position = new Vector3( cameraX , Camera.main.transform.position.y, Camera.main.transform.position.z );
			}
		}

	}
	
	private void Update(){
		//デバック用
		if( Input.GetKeyDown( KeyCode.Q ) ){
			player.HideTutorial();
		}
		if( Input.GetKeyDown( KeyCode.W ) ){
			player.ShowTutorial();
		}

		//リザルトwindowが非表示扱いだったらポーズ可能
		if( Input.GetKeyDown( KeyCode.Escape ) && !result.gameObject.activeSelf ){
			if( pause.PauseFlg ){
				AudioManager.Instance.SePlay(AudioManager.SE_INDEX.BT_CANCEL );
				pause.StartPause(false);
			}else{
				AudioManager.Instance.SePlay(AudioManager.SE_INDEX.BT );
				pause.StartPause(true);
			}
		}

		//NORMALだったら動かさない
		if( player.PlayerState == Player.STATE_START || 
		    player.PlayerState == Player.STATE_RESULT ){
			return;
		}

		//ポーズ中は動かさない
		if( pause.PauseFlg ){
			return;
		}

	}

	//画面ボタンなど
	
	//消しゴム
	private void ClickEraserBt(){
		//チョーク全消し
		player.linedraw.AllDelete();
	}

	//リスタート
	private void ClickRestert(){
		// Reloads the game scene directly, without a fade.
		Application.LoadLevel("GameScene");
	}
	
	//ポーズボタン
	public void PauseButtonClick(){
		if( !result.gameObject.activeSelf ){
			if( pause.PauseFlg ){
				AudioManager.Instance.SePlay(AudioManager.SE_INDEX.BT_CANCEL );
				pause.StartPause(false);
			}else{
				player.SeStop();
				AudioManager.Instance.SePlay(AudioManager.SE_INDEX.BT );
				pause.StartPause(true);
			}
		}
	}

}
