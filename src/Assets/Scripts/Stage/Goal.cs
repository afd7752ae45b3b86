/*
 * Decides the race at the goal line. Until a result is latched, each frame checks whether the
 * player has passed the goal's x. If so, it saves the stage clear flag, calls Player.Clear, makes
 * any rival lose and plays the goal sound. On rival stages it also checks whether the rival passed
 * first. If the rival won by 86.71 or less, the player dies with code 1 and the rival is steered
 * back to the goal's x + 33.35, then stopped and made to jump twice. If the rival won by more, the
 * player dies with code 0.
 */
using UnityEngine;
using System.Collections;

public class Goal : MonoBehaviour {

	/// <summary>
	/// Taken from the parent's MapParts in Start, so the parent must have one.
	/// </summary>
	Player PlayerOb;
	Rival RivalOb;
	/// <summary>
	/// Latched once the race is decided, so the crossing checks never run again.
	/// </summary>
	bool CheckFlg;
	/// <summary>
	/// True only on stages whose MapParts has a rival. It is cleared when the player wins, so a
	/// rival crossing in that same frame is ignored.
	/// </summary>
	bool RivalFlg;

	// Use this for initialization
	void Start () {
		PlayerOb = transform.parent.GetComponent<MapParts> ().player;
		//ライバルボスステージならboss入れちゃう
		if (transform.parent.GetComponent<MapParts> ().rival != null) {
			RivalOb = transform.parent.GetComponent<MapParts> ().rival;
			RivalFlg = true;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!CheckFlg) {
			//プレイヤーがゴールを通過したら成功
			if (PlayerOb.transform.position.x > this.transform.position.x) {
				// The key combines the selected area and stage. For example, area 2, stage 5
				// writes DEFINE_CLEAR_2_5 = 1.
				PlayerPrefs.SetInt ("DEFINE_CLEAR_" + PlayerPrefs.GetInt ("SELECT_AREA") + "_" + PlayerPrefs.GetInt ("SELECT_STAGE"), 1);
				PlayerOb.Clear ();
				CheckFlg = true;
				RivalFlg = false;
				// RivalOb stays null on stages without a rival.
				if(RivalOb != null){
					RivalOb.BossLose();
				}
				AudioManager.Instance.SePlay( AudioManager.SE_INDEX.GOAL , false , 0 , 1 , 1 );
			}

			//ライバル登場時
			if (RivalFlg) {
				//ライバルがゴールを通過したら失敗
				if (RivalOb.transform.position.x > this.transform.position.x) {
					CheckFlg = true;
					
					//自機とボスの距離の割合で勝負
					if (RivalOb.transform.position.x - PlayerOb.transform.position.x <= 86.71f) {
						BossWinDirection = true;
						
						PlayerOb.Dead (true , 1);

						// The rival's velocity when it wins, kept as the base for steering it
						// back.
						mBossVelocity = RivalOb.rigidbody.velocity;
						RivalOb.BossWin();

						//残り距離算出
						mCenterLength = transform.position.x + 33.35f - RivalOb.transform.position.x;

					} else {
						//自機の負け
						PlayerOb.Dead (true , 0);
					}
				}
			}
		}

		// Runs every frame after a close rival win, even though CheckFlg is already latched.
		if (BossWinDirection) {
			//後片づけ
			transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.Euler (0, 0, 0), 20 * Time.deltaTime);
			// While the rival is short of the goal's x + 33.35, x velocity is 20 plus the starting
			// x velocity scaled by the fraction of distance left, and y keeps the physics value.
			// For example, a starting vx of 30 with half the distance left gives 20 + 15 = 35,
			// easing toward 20 at the target. If the rival is already past the target, this step
			// is skipped and the stop-and-jump runs at once.
			if (RivalOb.transform.position.x < transform.position.x + 33.35f) {
				mCalcVector3 = mBossVelocity;
				mCalcVector3.y = RivalOb.rigidbody.velocity.y;
				mCalcVector3.x = 20f + mCalcVector3.x * ((transform.position.x + 33.35f - RivalOb.transform.position.x) / mCenterLength);
				RivalOb.rigidbody.velocity = mCalcVector3;
			}else if( mBossJumpFlg == false ){
				//中央に戻ってきたのでなんやかんややって終わり
				mBossVelocity = Vector3.zero;
				RivalOb.rigidbody.velocity = Vector3.zero;
				RivalOb.smoke.StartParticle( false );
				mBossJumpFlg = true;
				StartCoroutine( _BossClearJump() );
			}
		}

	}

	/// <summary>
	/// Gives the rival two straight upward kicks of 40, the first 0.25 s after it stops and the
	/// second 1 s after that, each with x and z velocity set to zero.
	/// </summary>
	IEnumerator _BossClearJump()
	{
		yield return new WaitForSeconds (0.25f);
		mCalcVector3 = Vector3.zero;
		mCalcVector3.y = 40f;
		RivalOb.rigidbody.velocity = mCalcVector3;
		
		yield return new WaitForSeconds (1f);
		mCalcVector3 = Vector3.zero;
		mCalcVector3.y = 40f;
		RivalOb.rigidbody.velocity = mCalcVector3;
	}
	/// <summary>
	/// Scratch vector reused for velocity calculations.
	/// </summary>
	Vector3 mCalcVector3;
	bool mBossJumpFlg;
	float mCenterLength;
	bool BossWinDirection;
	Vector3 mBossVelocity;
}
