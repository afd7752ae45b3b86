/*
 * Sends a tutorial arrow at the player and handles its hit or removal. Start walks up the parents
 * to the first MapParts and takes its player, and destroys the arrow if none is found. FixedUpdate
 * steps through waiting, sound, homing and fading states. OnTriggerEnter only sets flags and
 * states, which FixedUpdate acts on in its next step.
 */
using UnityEngine;

public class ArrowFiger : MonoBehaviour
{
	[SerializeField]
	private float SPEED;
	private Vector3 Vec3Move;
	[SerializeField]
	private GameObject PlayerOb;
	
	public int StopState=0;
	
	private bool playerDeadFlg = false;
	private bool arrowDeadFlg = false;

	void Start ()
	{
		Vec3Move.x = 0;
		Vec3Move.y = -0.1f;
		Vec3Move.z = 0;

        GameObject tempOb = gameObject;
        int a = 0;
        while (tempOb.transform.parent != null)
        {
            tempOb = tempOb.transform.parent.gameObject;
            if (tempOb.GetComponent<MapParts>() != null)
            {
                PlayerOb = tempOb.GetComponent<MapParts>().player.gameObject;
                break;
            }
            a++;
        }
        
        if(PlayerOb == null)
        {
            Debug.Log("プレイヤーの情報が参照できませんでした。このオブジェクトを消しておきます");
            Destroy(gameObject);
        }
    }
	
	void FixedUpdate ()
	{
	    switch(StopState)
	    {
	        case 0:
	            // The arrow arms once it is less than 90 units to the right of the player.
	            if(transform.position.x < PlayerOb.transform.position.x+90.0f)
	            {
	                StopState = 1;
	                GetComponent<tk2dSpriteAnimator>().Play("ArrowEnemy");
	            }
	          break;
	        case 1:
				// This state lasts exactly one step, so the sound plays once before homing starts.
				StopState = 2;
	            AudioManager.Instance.SePlay(AudioManager.SE_INDEX.ARROW);
	        break;
	        case 2:
	            // Moves up to SPEED per fixed step straight at the player, and only while the
	            // arrow is still to the player's right.
	            if(transform.position.x > PlayerOb.transform.position.x)
	            transform.position = Vector3.MoveTowards(transform.position, PlayerOb.transform.position, SPEED);
	            break;
	        case 3:
	            GetComponent<tk2dSprite>().color*= 0.98f;
	            break;
	            
	    }

		// Player contact is reported through Player.Arrow and the arrow is removed, unless a drill
		// or Line hit has already disabled it.
		if (playerDeadFlg && !arrowDeadFlg)
		{
			StopState = 3;
			PlayerOb.GetComponent<Player>().Arrow();
			Destroy(gameObject);
		}
	}
	
	void OnTriggerEnter(Collider collider)
	{
		if (StopState != 3)
		{
			if (collider.gameObject.tag == "PlayerDrill")
			{

				// Velocity is cleared and the collider turned off, and the fade state takes over.
				StopState = 3;
                rigidbody.velocity = Vector3.zero;
                GetComponent<BoxCollider>().enabled = false;

				arrowDeadFlg = true;

			}
			else if (StopState == 2 && collider.gameObject.tag == "Line")
			{
				// Lines stop the arrow only once it is homing.
				StopState = 3;
                rigidbody.velocity = Vector3.zero;
                GetComponent<BoxCollider>().enabled = false;

				arrowDeadFlg = true;
			}
		}

        // This check also runs after the arrow is disabled, but the flag then has no effect
        // because arrowDeadFlg is already set.
        if (collider.gameObject.tag == "Player")
		{
            playerDeadFlg = true;
        }
	}
}
