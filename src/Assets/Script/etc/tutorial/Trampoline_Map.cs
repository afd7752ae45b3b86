/*
 * Bounces a player who enters while falling or moving level. A Player-tagged collider not named
 * Smoke with y velocity of at most 0 plays the pad animation and gets Trampoline_Map at the pad's
 * z angle plus 90.
 */
using UnityEngine;

public class Trampoline_Map : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}
	
	void OnTriggerEnter(Collider col) {
		Debug.Log("当たったーーーーー");
		if(col.tag != "Player")
        {
			return;
        }
		if(col.name.Contains("Smoke"))
			return;

        if (col.gameObject.rigidbody.velocity.y > 0)
        {
            return;
        }
        GetComponent<tk2dSpriteAnimator>().Play();
		col.gameObject.GetComponent<Player>().Trampoline_Map(transform.eulerAngles.z+90.0f);
	}
}
