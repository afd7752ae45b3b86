/*
 * Floats a bubble that is detached from its map part at start. Each physics step adds an upward
 * impulse of 0.05 and turns its spin back toward a z angle of 0. It is destroyed at 300 units or
 * more from the player. A Needle collision or SetBubbleDestroy makes it grow by 0.1 per step until
 * its x scale passes 1.3, then destroys it.
 */
using UnityEngine;

public class BubbleSc : MonoBehaviour {

	private const float PLAYER_DISTANCE	= 300.0f;
	
	private Vector3 BubbleMove;
	private Vector3 StartAngle;
	private Vector3 AnglarMove;
	private GameObject PlayerOb;
	
	private bool breakFlg;


	// Use this for initialization
	void Start () {
		BubbleMove.x = 0.0f;
		BubbleMove.y = 0.05f;
		BubbleMove.z = 0.0f;
		
		AnglarMove.x = AnglarMove.y = 0.0f;
		AnglarMove.z = 0.1f;
		StartAngle = transform.eulerAngles;
		
		// The player is found through the parent before the parent link is cleared.
		PlayerOb = transform.parent.GetComponent<MapParts>().player.gameObject;
		
		gameObject.transform.parent=null;
	}
	
	void FixedUpdate() {
		rigidbody.AddForce(BubbleMove,ForceMode.Impulse);
		if(transform.eulerAngles.z>0.0f){
			if(transform.eulerAngles.z<180.0f){
				rigidbody.angularVelocity -= AnglarMove;
			}
		}
		if(transform.eulerAngles.z>180.0f){
			if(transform.eulerAngles.z<360.0f){
				rigidbody.angularVelocity += AnglarMove;
			}
		}
		
		if(Vector3.Distance(transform.position,PlayerOb.transform.position)>=PLAYER_DISTANCE){
			Destroy(this.gameObject);
		}
		
		if(breakFlg){
			if(transform.localScale.x<=1.3f){
				Vector3 Scale = transform.localScale;
				Scale.x+=0.1f;
				Scale.y+=0.1f;
				transform.localScale = Scale;
			}else {
				Destroy(this.gameObject);
			}
		}
	}
	
	void	OnCollisionEnter( Collision collision ) {
		if(collision.gameObject.tag=="Needle") {
			if(!breakFlg) {
				SetBubbleDestroy();
				
				// シャボン玉割れるSE
				AudioManager.Instance.SePlay(AudioManager.SE_INDEX.BALLOON_BREAK);
			}
		}
	}
	
	public void SetBubbleDestroy() {
		breakFlg = true;
	}
}
