/*
 * Extends Cannon with a barrel that swings between MiniRotate and MaxRotate by RotateSpeed each
 * physics step, starting from the barrel's z angle at start. The swing pauses while the base stop
 * timer is above 0, which the base pins to exactly 0 when done. The barrel angle is still written
 * every step.
 */
using UnityEngine;

public class CannonBig : Cannon {
	
	public	float MaxRotate;
	public	float MiniRotate;
	
	public	ParticleSystem	particle;
	public	float RotateSpeed = 1.0f;
	bool	rotate_flg = true;
	
	//*----------------------------------------------------------------------*
	//	初期化
	//*----------------------------------------------------------------------*
	public override void Start () {
		base.Start();
		
		barrel_rotate = barrel_sprite.gameObject.transform.localEulerAngles.z;
	}
	//*----------------------------------------------------------------------*
	//	秒間処理
	//*----------------------------------------------------------------------*
	public override void FixedUpdate () {
		
		base.FixedUpdate();

		if( stop_rotate_time == 0.0f ) {
			if( rotate_flg ) {
				if( barrel_rotate < MaxRotate ) {
					barrel_rotate += RotateSpeed;
				}else {
					rotate_flg = false;
				}
			}else {
				if( barrel_rotate > MiniRotate ) {
					barrel_rotate -= RotateSpeed;
				}else {
					rotate_flg = true;
				}
			}
		}
		barrel_sprite.gameObject.transform.localEulerAngles = new Vector3( 0, 0, barrel_rotate );
	}
}
