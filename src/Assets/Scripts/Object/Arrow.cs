/*
 * Drives an arrow through StopState 0 to 3. It waits until it is less than 90 units right of the
 * player, drifts right and down, then flies left with its trail and sound, and in state 3 it
 * fades. A drill hit, or a Line hit while flying, stops it and disables its collider. A player
 * touch makes it call the player's Arrow method and destroy itself.
 */
using UnityEngine;

/// <summary>
/// 矢クラス
/// </summary>
public class Arrow : MonoBehaviour {

	private Vector3 Vec3Move;
	private GameObject PlayerOb;
	public int StopState;
	public GameObject TrailOb;
	private int Count;

	// プレイヤー死亡フラグ
	private bool playerDeadFlg;
	// 矢が死んだ場合Trueを返す
	private bool arrowDeadFlg;

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("SELECT_AREA")==Define.AREA_CAVE) {
			Destroy(this.gameObject);
		}
		
		Vec3Move.x = 0.0f;
		Vec3Move.y = -0.1f;
		Vec3Move.z = 0.0f;
		
		PlayerOb = transform.parent.GetComponent<MapParts>().player.gameObject;
	}
	
	void FixedUpdate() {
		
		switch(StopState) {
		case 0:
			if(transform.position.x<PlayerOb.transform.position.x+90.0f){
				Vec3Move.x=0.2f;

				StopState = 1;
				Count = 40;
			}
			break;
			
		case 1:
			Count--;
			// Count is checked after it is decremented from 40, so the flight starts on the 41st
			// step.
			if(Count<0){
				Vec3Move.y = 0.0f;
				TrailOb.SetActive(true);
				StopState = 2;
				
				AudioManager.Instance.SePlay(AudioManager.SE_INDEX.ARROW);
			}
			
			rigidbody.AddForce(Vec3Move,ForceMode.VelocityChange);
			break;
			
		case 2:
			// This is added as a velocity change each step, so leftward speed builds up: ten steps
			// in, 0.2-0.8 = -0.6 is added.
			Vec3Move.x-=0.08f;

			rigidbody.AddForce(Vec3Move,ForceMode.VelocityChange);
			break;
			
		case 3:
			GetComponent<tk2dSprite>().color *= 0.98f;
			break;
		}

		// プレイヤーが死んで、矢が存在している場合
		if( playerDeadFlg && !arrowDeadFlg ) {
			StopState = 3;
			PlayerOb.GetComponent<Player>().Arrow();
			Destroy( gameObject );
		}
	}

	void	OnTriggerEnter( Collider collider ) {
		
		// ドリル
		if( StopState != 3 && collider.gameObject.tag == "PlayerDrill" ) {
			StopState = 3;
			rigidbody.velocity = Vector3.zero;
			
			GetComponent<BoxCollider>().enabled = false;

			// 死亡判定
			arrowDeadFlg = true;

		}else if ( StopState == 2 && collider.gameObject.tag == "Line" ) {
			StopState = 3;
			rigidbody.velocity = Vector3.zero;
			
			GetComponent<BoxCollider>().enabled = false;
			
			// 死亡判定
			arrowDeadFlg = true;
		}
		// プレイヤー
		else if(collider.gameObject.tag=="Player") {
			playerDeadFlg = true;
		}
	}
}
