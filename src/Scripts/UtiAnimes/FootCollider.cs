/*
 * Tracks whether the foot is on the ground. Any trigger contact other than Player, Rival or a
 * Magnet tag sets LandFlg and keeps it for 0.2 s after the last contact. Each frame it also runs
 * the smoke for the player or the rival, chosen by PLAYER_FLG, while that one is landed and faster
 * than 30.
 */
using UnityEngine;

public class FootCollider : MonoBehaviour {

	public bool LandFlg;
	public Player player;
	public Rival rival;
	
	private float LandTime;
	private float LAND_TIME = 0.2f;

	public bool PLAYER_FLG = true;

	public FootCollider() {	
	}
	
	void Update () {
		if( PLAYER_FLG ){
			if( player.GetSpeed() > 30f ){
				player.smoke.StartParticle( LandFlg );
			}else{
				player.smoke.StartParticle( false );	//煙停止
			}
		} else {
			if( rival.GetSpeed() > 30f ){
				rival.smoke.StartParticle( LandFlg );
			}else{
				rival.smoke.StartParticle( false );	//煙停止
			}
		}
		
		if( LandFlg ){
			if( LandTime > 0 ){
				LandTime -= Time.deltaTime;
			}else{
				LandFlg = false;
			}
		}
	}
	
	private void OnTriggerStay ( Collider collider ) {
		if( collider.name != "Player" && collider.name != "Rival" && collider.tag != "Magnet" ){
			LandFlg = true;
			LandTime = LAND_TIME;
		}
	}

	public bool GetLandFlg() {
		return LandFlg;
	}

	//渡されたベクトルで足のコライダを位置決定する
	public void PositionSpecified( Vector2 vec ) {
		transform.localPosition = new Vector3( vec.x , vec.y , transform.localPosition.z );
	}

}
