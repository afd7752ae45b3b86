/*
 * Runs a cannon that pulses its sprite alpha between 0.5 and 1 while UseFlg is set. It counts down
 * a 0.8-second reuse cooldown and a stop timer. When both targets are set and MovePoint is
 * nonzero, it travels along Bezier legs from its base to a target and back. When Rota is on,
 * Update swings its z angle between the start angle and AngleMax. A player touch disables its box
 * collider for one second.
 */
using UnityEngine;
using System.Collections;

public class Cannon : MonoBehaviour {
	
	
	//*----------------------------------------------------------------------*
	//	定義
	//*----------------------------------------------------------------------*
	const int	STATE_POS1_GO	= 0;
	const int	STATE_POS1_RETURN = 1;
	const int	STATE_POS2_GO	= 2;
	const int	STATE_POS2_RETURN = 3;

	const int	STATE_ALPHA_START = 0;
	const int	STATE_ALPHA_END = 1;
	
	//*----------------------------------------------------------------------*
	//	変数
	//*----------------------------------------------------------------------*
	
	// クールタイム
	private float ReuseTime;
	
	/// <summary>
	/// State picks which of the four legs is running; StateAlpha picks whether the pulse is rising
	/// or falling.
	/// </summary>
	int		State;
	int		StateAlpha;
	
	Bezier	myBezier;
	float	t;
	
	public	float	speed = 0.01f;

	Vector3	BasePosition;
	
	public		GameObject	MovePosition1;
	public		GameObject	MovePosition2;

	// 砲座のステータスを郡様ように追加    
	public		int		MovePoint; // 回転の停止位置管理(0=停止,1=POSITION1,2=POSITION2)
	/// <summary>
	/// This class never changes it; subclasses such as CannonBig advance it, and GetBarrelRotate
	/// returns it.
	/// </summary>
	protected	float	barrel_rotate;
	/// <summary>
	/// Seconds left during which t does not advance; CannonBig also holds its barrel swing until
	/// this is back at 0.
	/// </summary>
	protected	float	stop_rotate_time;

	// 色アニメーション管理
	public	bool	UseFlg;
	Color	color = new Color(1.0f,1.0f,1.0f,1.0f);

	public	tk2dSprite		barrel_sprite;// 砲身
	public	tk2dSprite		battery_sprite;// 砲座
	public	tk2dSprite		Sprite;// 砲座

	public	bool	Rota;
	public	float	AngleMax;
	private	float	AngleMin;
	public	float	Rota_Speed = 1.0f;
	private	float	Cannon_Angle;

	//*----------------------------------------------------------------------*
	//	初期化
	//*----------------------------------------------------------------------*
	public virtual void Start () {
		BasePosition = this.gameObject.transform.position;

		// カラーアニメ用
		if( barrel_sprite != null ) {
			 color = barrel_sprite.color;
		}

		// 移動設定
		if( MovePosition1 == null || MovePosition2 == null )	return;
		
		myBezier = new Bezier(BasePosition, Vector3.zero, Vector3.zero,
		                      MovePosition1.transform.position);
	}

	//*----------------------------------------------------------------------*
	//	秒間処理
	//*----------------------------------------------------------------------*
	private void Awake() {
		// Overwrites any Inspector value with this object's own tk2dSprite; without one, the alpha
		// pulse is skipped.
		Sprite = this.gameObject.transform.GetComponent<tk2dSprite>();

		Cannon_Angle = transform.localRotation.eulerAngles.z;
		// Both limits start at the starting z angle, so the swing runs from there up to AngleMax.
		AngleMin = transform.localRotation.eulerAngles.z;
	}

	public virtual void FixedUpdate () {

		//*----------------------------------------------------------------------*
		//　砲台にカーソルが置かれたら
		//*----------------------------------------------------------------------*
		if( Sprite != null ) {
			if( UseFlg ) {
				switch( StateAlpha ) {
				case STATE_ALPHA_START:
					// At 0.03 per step, going from 0.5 to 1 takes about 17 steps, so a full pulse
					// takes about 34 steps.
					if( color.a < 1.0f ) {
						color.a += 0.03f;
					}else {
						StateAlpha = STATE_ALPHA_END;
					}
					break;
				case STATE_ALPHA_END:
					if( color.a > 0.5f ) {
						color.a -= 0.03f;
					}else {
						StateAlpha = STATE_ALPHA_START;
					}
					break;
				}
			}else {
				// カーソルが置かれていない時の α値調整
				color.a = 1.0f;
			}
			Sprite.color = color;
		}

		//*----------------------------------------------------------------------*

		if( ReuseTime > 0.0f ) {
			// In FixedUpdate, Time.deltaTime is the fixed step, so both timers count seconds and
			// are pinned to 0 when done.
			ReuseTime -= Time.deltaTime;
		}else {
			ReuseTime = 0.0f;
		}

		if( stop_rotate_time > 0.0f ) {
			stop_rotate_time -= Time.deltaTime;
		}else {
			stop_rotate_time = 0.0f;
		}

		if( MovePosition1==null || MovePosition2==null )	return; 

		// 動かないように
		if(MovePoint==0) return;

		switch(State) {
		case STATE_POS1_GO:
			if(t<1.0f){
				// With speed 0.01, a leg takes 100 unpaused steps.
				if( stop_rotate_time <= 0.0f ) {
					t+=speed;
				}
			}else {
				t=0.0f;
				State = STATE_POS1_RETURN;
				myBezier = new Bezier(MovePosition1.transform.position, Vector3.zero, Vector3.zero,
				                      BasePosition);
			}
			break;
			
		case STATE_POS1_RETURN:
			if(t<1.0f){
				if( stop_rotate_time <= 0.0f ) {
					t+=speed;
				}
			}else {
				t=0.0f;
				// MovePoint is read only here, back at the base: 1 repeats position 1, and any
				// other nonzero value goes to position 2.
				if(MovePoint==1){
					State = STATE_POS1_GO;
					myBezier = new Bezier(BasePosition, Vector3.zero, Vector3.zero,
					                      MovePosition1.transform.position);
				}else {
					State = STATE_POS2_GO;
					myBezier = new Bezier(BasePosition, Vector3.zero, Vector3.zero,
					                      MovePosition2.transform.position);
				}
			}
			break;
			
		case STATE_POS2_GO:
			if(t<1.0f){
				if( stop_rotate_time <= 0.0f ) {
					t+=speed;
				}
			}else {
				t=0.0f;
				State = STATE_POS2_RETURN;
				myBezier = new Bezier(MovePosition2.transform.position, Vector3.zero, Vector3.zero,
				                      BasePosition);
			}
			break;
			
		case STATE_POS2_RETURN:
			if(t<1.0f){
				if( stop_rotate_time <= 0.0f ) {
					t+=speed;
				}
			}else {
				t=0.0f;
				// The return from position 2 always leads to position 1, so MovePoint 2 alternates
				// between both targets.
				State = STATE_POS1_GO;
				myBezier = new Bezier(BasePosition, Vector3.zero, Vector3.zero,
				                      MovePosition1.transform.position);
			}
			break;
		}

		Vector3 bezPoint = myBezier.GetPointAtTime(t);
		transform.position = bezPoint;
	}
	//*----------------------------------------------------------------------*
	// 回転処理
	//*----------------------------------------------------------------------*
	private void Update() {
		if( Rota ) {
			// The limit check comes before the step, so the angle can pass a limit by one frame's
			// step before it turns back.
			if( Cannon_Angle > AngleMax ) {
				Rota_Speed = -Rota_Speed;
			}else if( Cannon_Angle < AngleMin ) {
				Rota_Speed = -Rota_Speed;
			}
			
			Cannon_Angle += Rota_Speed * Time.deltaTime;
			transform.eulerAngles = new Vector3( 0, 0, Cannon_Angle );
		}
	}
	
	//*----------------------------------------------------------------------*
	//	使用出来る状態かチェックする
	//	return	true	:	使える
	//			false	:	使えない
	//*----------------------------------------------------------------------*
	public bool CheckUse() {
		
		bool	f = false;
		
		// The cannon is usable once the cooldown is 0; SetReuseTime starts 0.8 s, which
		// FixedUpdate counts down.
		if( ReuseTime <= 0.0f ) {
			f = true;
		}
		
		return f;
	}
	
	//*----------------------------------------------------------------------*
	//	使用出来るまでの時間設定する
	//*----------------------------------------------------------------------*
	public void SetReuseTime() {
		ReuseTime = 0.8f;
	}

	// 精調査回転
	public float GetBarrelRotate() {
		return barrel_rotate;
	}

	// 管理者から止めないといけないので、止める
	public void SetStopRotateTime( float time ) {
		stop_rotate_time = time;
	}
	

	private void OnTriggerEnter(Collider collider) {
		if (collider.gameObject.tag == "Player") {
			// The collider is off for one second, so further entries cannot start another
			// coroutine during that time.
			StartCoroutine(CannonSleepTime());
		}
	}

	private IEnumerator CannonSleepTime() {
		BoxCollider bc = this.gameObject.GetComponent<BoxCollider>();
		bc.enabled = false;

		yield return new WaitForSeconds(1.0f);

		bc.enabled = true;
	}
}
