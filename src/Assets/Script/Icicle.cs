/*
 * Drops an icicle when the player comes near and stops it when it lands. The physics body is the
 * parent object. Within 100 units of its x, the child lcicleOb shakes from side to side; within 25
 * units, gravity is turned on and a downward impulse of 2 is added every frame, and the sound
 * plays once. Touching a Line, Floor or IceBlock tag freezes the parent and turns off its box
 * collider. After that, its tint, alpha included, is scaled by 0.98 each frame.
 */
using UnityEngine;

public class Icicle : MonoBehaviour
{
	private GameObject PlayerOb;
	public bool StopFlg;
	private GameObject ParentOb;
	private Vector3 vec;
	private Vector3 vec2;
	private float shakeWidth = 1.2f;
	private float defaultX;
	private bool icicle_flg = true;
	public GameObject lcicleOb;

	private bool SeFlg;

	// Use this for initialization
	private void Start () {
		PlayerOb = transform.parent.parent.GetComponent<MapParts>().player.gameObject;
		ParentOb = transform.parent.gameObject;
		vec = lcicleOb.transform.position;
		defaultX = vec.x;
	}
	
	// Update is called once per frame
	private void Update () {
		if (!StopFlg)
		{
			if(PlayerOb.transform.position.x>ParentOb.transform.position.x-25.0f)
			{
				ParentOb.rigidbody.useGravity = true;
				ParentOb.rigidbody.AddForce(Vector3.down*2.0f,ForceMode.Impulse);
				if(!SeFlg)
				{
					SeFlg = true;
					AudioManager.Instance.SePlay (AudioManager.SE_INDEX.ICICLE);
				}
			}
			else if(PlayerOb.transform.position.x>ParentOb.transform.position.x-100.0f)
			{
				vec2 = lcicleOb.transform.position;
				if(icicle_flg){
					vec2.x += 0.2f;
					lcicleOb.transform.position = vec2;
                    // Moving 0.2 per frame, the shake turns back once x is more than 1.2 from the
                    // starting x, so it swings to roughly 1.2 to 1.4 on either side.
                    if(defaultX + shakeWidth < vec2.x)icicle_flg = false;
				}else{
					vec2.x -= 0.2f;
					lcicleOb.transform.position = vec2;
                    if (vec2.x < defaultX - shakeWidth)icicle_flg = true;
				}
			}
			
		}
		else
		{
			ParentOb.GetComponent<tk2dSprite>().color *= 0.98f;
		}

	}
    
	void OnTriggerEnter(Collider collider)
	{
		if (!StopFlg)
		{
			if (collider.gameObject.tag == "Line" || collider.gameObject.tag == "Floor" || collider.gameObject.tag == "IceBlock")
			{
				ParentOb.rigidbody.useGravity = false;
				StopFlg = true;
				ParentOb.rigidbody.velocity = Vector3.zero;
				ParentOb.GetComponent<BoxCollider>().enabled = false;
			}
		}
	}
}
