/*
 * Drives a rival runner with Rigidbody forces through a small state machine held in PlayerState.
 * It waits in STATE_START until PlayerStart launches it. While running, FixedUpdate tilts it to
 * match its climb and pushes it forward when its measured speed is at or below DefaultSpeed.
 * BossLose places it next to the player, swaps its collider and keeps pushing briefly before it
 * turns over. Outside the running state, staying in any trigger stops it.
 */
using UnityEngine;

public class Rival : MonoBehaviour {
	
	public  const int STATE_START 	= 0;	//スタート待機
	public  const int STATE_NORMAL	= 1;	//走行中
	public  const int STATE_RESULT 	= 2;	//リザルト中
	public  const int STATE_BOSS_WIN= 3;	//ボス勝利中
	public  const int STATE_BOSS_LOSE= 4;	//プレイヤー勝利中
	/// <summary>
	/// Starts at 0, which is STATE_START, so FixedUpdate only applies gravity until PlayerStart.
	/// </summary>
	private int PlayerState;
	
	private Vector3 OldPosition;
	private tk2dSpriteAnimator spriteAnimator ;
	
	public Smoke smoke;
	
	[SerializeField] private float speed;
	[SerializeField] int CharacterTypeNum = 6;
	/// <summary>
	/// Speed floor. When the measured speed is at or below 95, FixedUpdate adds a forward force of
	/// 95.
	/// </summary>
	float DefaultSpeed = 95;
	
	public string rivalspname = "hoge";
	
	void Start () {
		OldPosition = transform.position;
		spriteAnimator = gameObject.GetComponent<tk2dSpriteAnimator>();
		gravity = new Vector3(0,-80,0);
		
		//キャラクター専用スキン
		int charaData = PlayerPrefs.GetInt ("SELECT_CHARA_DATA",0);
		int attribute = 0;
		// The rival uses the matching entry in the other half of the status table. With
		// CharacterTypeNum 6, charaData 2 becomes 8 and charaData 7 becomes 1.
		if(charaData >= CharacterTypeNum) {
			attribute = charaData - CharacterTypeNum;
		} else {
			attribute = charaData + CharacterTypeNum;
		}
		spriteAnimator.Play(CharaStatus.StatusTable[attribute].animation);

		// rivalspname is this sprite name with its last character removed, for example "abc1"
		// gives "abc".
		string spname = this.GetComponent<tk2dSprite>().CurrentSprite.name;
		Debug.Log(spname);

		//キャラ名切り出し
		rivalspname = spname.Substring(0,spname.Length - 1);

		//サバンナだけ小ちゃいよ！
		if(PlayerPrefs.GetInt("SELECT_AREA") == Define.AREA_TOWN) {
			// In the town area the rival is drawn at 0.75 scale, and its capsule radius is set to
			// 4.8.
			transform.localScale = new Vector3(0.75f,0.75f,1.0f);
			gameObject.GetComponent<CapsuleCollider>().radius = 4.8f;
		}
		
	}
	
	void FixedUpdate () {
		//重力のオリジナルベクトル
		rigidbody.AddForce(gravity, ForceMode.Acceleration);
		
		// The custom downward acceleration of 80 is applied every physics step in every state; the
		// steering below runs only while running.
		if(PlayerState == STATE_NORMAL) {
			//player傾斜
			if(rigidbody.velocity.x > 0.3f && rigidbody.velocity.y > 0) {
				// Tilt is 60° times vy/(vx+vy). For example, vx 3 and vy 1 give 60 × 0.25 = 15°.
				// The angle stays between 0 and 60 because both parts are positive here.
				float calc = rigidbody.velocity.y;
				calc = rigidbody.velocity.x + calc;
				
				float per = rigidbody.velocity.y / calc;
				float Angle = 60.0f * per;
				
				transform.rotation = Quaternion.Euler(0, 0, Angle);
			} else if(rigidbody.velocity.x > 0.0f) {
				if( transform.eulerAngles.z > 0.0f ) {
					transform.localRotation = Quaternion.Euler(0, 0, 0);
				}
			}
			// Speed is the x distance moved since the last physics step times 100. OldPosition
			// must be updated afterwards for the next measurement.
			speed = (transform.position.x - OldPosition.x) * 100f;
			if(speed <= DefaultSpeed) {
				PlayerMove(new Vector3(DefaultSpeed, 0, 0), ForceMode.Force );
			}
			
			OldPosition = transform.position;
		}
		
		// After losing, the rival keeps the speed floor for mFallTime (0.5 s from BossLose). Then
		// the smoke stops, and the rival and its smoke turn towards 270° and 90°.
		if(PlayerState == STATE_BOSS_LOSE) {
			mFallTime -= Time.deltaTime;
			if(mFallTime > 0.0f ) {
				speed = (transform.position.x - OldPosition.x) * 100f;
				if(speed <= DefaultSpeed) {
					PlayerMove(new Vector3(DefaultSpeed, 0, 0), ForceMode.Force );
				}
				
				OldPosition = transform.position;
			} else {
				smoke.StartParticle(false);
			}
			
			transform.rotation = Quaternion.Lerp(transform.rotation,Quaternion.Euler(0, 0, 270), 30.0f * Time.deltaTime );
			smoke.transform.rotation = Quaternion.Lerp(smoke.transform.rotation,Quaternion.Euler(0, 0, 90), 30.0f * Time.deltaTime );
			
		}
		
	}
	
	public void PlayerMove(Vector3 speed, ForceMode force_mode){
		rigidbody.AddForce(new Vector3(speed.x, speed.y, speed.z), force_mode);
	}
	
	public void PlayerMoveRe(Vector3 speed){
		rigidbody.velocity = speed;
	}
	
	public void PlayerStart(){
		PlayerState = STATE_NORMAL;
		// The launch adds 30 across and 60 up as an instant velocity change.
		PlayerMove(new Vector3(30, 60, 0), ForceMode.VelocityChange );
	}
	
	//BOSSがゴールした場合トビーは止まって落とされる
	public void BossWin(){
		PlayerState = STATE_BOSS_WIN;
	}
	
	public void BossLose(){
		PlayerState = STATE_BOSS_LOSE;
		
		//トビーと座標を合わせる
		Vector3 playerPos = GameObject.FindGameObjectWithTag("Player").transform.position;
		// The rival only moves if it trails the player by more than 20 units. It is then placed 20
		// units behind at a fixed height: 26 in the river area and 17.5 elsewhere.
		if(transform.position.x < (playerPos.x - 20 )){
			
			playerPos.x = playerPos.x - 20;
			if( PlayerPrefs.GetInt("SELECT_AREA") == Define.AREA_RIVER ) {
				playerPos.y = 26;
			} else {
				playerPos.y = 17.5f;
			}
			Debug.Log("playerPos y " + playerPos.y);
			
			transform.position = playerPos;
		}
		
		mFallTime = 0.5f;
		spriteAnimator.Stop();
		// Switches from the capsule to the box collider for the fall that follows.
		mCapsuleCollider.enabled = false;
		mBoxCollider.enabled = true;
	}
	
	public void SetSmall() {
		gameObject.transform.localScale =  new Vector3(0.5f,0.5f,0.5f);
		spriteAnimator.Sprite.scale = Vector3.one * 0.12f;
		spriteAnimator.Play("boss_dash_small");
	}
	
	[SerializeField] private CapsuleCollider mCapsuleCollider;
	[SerializeField] private BoxCollider mBoxCollider;
	private Vector3 gravity;
	private float mFallTime ;

	public float GetSpeed() {

		return speed;

	}
	

	/// <summary>
	/// Outside the running state, any trigger contact clears the velocity. While running, a Floor
	/// trigger limits falling to -0.1 but leaves upward motion alone.
	/// </summary>
	void OnTriggerStayDesertSand(Collider collider)
	{
		if(PlayerState != STATE_NORMAL) {
			transform.rigidbody.velocity = Vector3.zero;
			return;
		}
		
		if(collider.tag != "Floor") {
			return;
		}
		
		Rigidbody rb = this.GetComponent<Rigidbody>();
		
		Vector3 vec = rb.velocity;
		
		if(vec.y < 0) {
			vec.y = -0.1f;
			rb.velocity = vec;
		}

	}
	
	void OnTriggerStay(Collider collider){
		OnTriggerStayDesertSand(collider);
	}
}
