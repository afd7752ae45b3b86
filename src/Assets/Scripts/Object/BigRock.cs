/*
 * Drops the rock held by its parent once the player's x passes a point 20 units before the
 * parent's x. Gravity turns on, a downward impulse of 8 is added each frame, and the sound plays
 * once. Touching a Line, Floor or Block freezes the rock, disables the parent's collider and
 * starts a fade of 2% per frame.
 */
using UnityEngine;

/// <summary>
/// 岩クラス
/// </summary>
public class BigRock : MonoBehaviour {

	private GameObject PlayerOb;
	public bool StopFlg;
	private GameObject ParentOb;
	private bool SeFlg;
	
	// Use this for initialization
	void Start () {
		PlayerOb = transform.parent.transform.parent.GetComponent<MapParts>().player.gameObject;

		ParentOb = transform.parent.gameObject;
	}
	
	// Update is called once per frame
	void Update () {

		if(!StopFlg) {
			if(PlayerOb.transform.position.x>ParentOb.transform.position.x-20.0f){
				ParentOb.rigidbody.useGravity = true;
				ParentOb.rigidbody.AddForce(Vector3.down*8,ForceMode.Impulse);
				
				if( !SeFlg ) {
					SeFlg = true;
					AudioManager.Instance.SePlay(AudioManager.SE_INDEX.BIG_ROCK);
				}
			}
		}else {
			ParentOb.GetComponent<tk2dSprite>().color *= 0.98f;
		}

	}
	
	void	OnTriggerEnter( Collider collider ) {
		
		if(!StopFlg) {
			if( collider.gameObject.tag == "Line" ||
			    collider.gameObject.tag == "Floor" ||
			    collider.gameObject.tag == "Block") {
				
				// A block named BreakBlock does not stop the rock.
				if( collider.name != "BreakBlock" ) {
					
					ParentOb.rigidbody.useGravity = false;
					
					StopFlg = true;
					ParentOb.rigidbody.velocity = Vector3.zero;
					
					ParentOb.GetComponent<BoxCollider>().enabled = false;
				}
			}
		}
	}
}
