/*
 * Makes the object hop in place: after a random wait of 0.5 to 2 seconds it rises 5 units at
 * jumpSpeed, then returns to its starting position, re-rolls the wait and repeats.
 */
using UnityEngine;

public class GoleChara_Jump : MonoBehaviour {


	private float waitTime;
	private float jumpInterval;
	private Vector3 jumpTopPosition;
	private Vector3 beforePostion;
	[SerializeField] private float jumpSpeed;
	private bool jumpFlg;


	// Use this for initialization
	void Start () {
		jumpFlg = true; 
		waitTime = 0.0f;
		jumpInterval = Random.Range(0.5f,2.0f);
		jumpTopPosition = this.transform.position;
		jumpTopPosition.y+=5.0f;
		beforePostion = this.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		if(waitTime < jumpInterval)
		{
			waitTime += Time.deltaTime;;
		}else{
			if(jumpFlg)
			{
				this.transform.position = Vector3.MoveTowards(
					this.transform.position,
					jumpTopPosition,
					jumpSpeed*Time.deltaTime);
				// MoveTowards lands exactly on the target once the remaining distance fits in one
				// step, so this equality check does end the rise.
				if(this.transform.position == jumpTopPosition)
				{
					jumpFlg = false;
				}
			}else{
				this.transform.position = Vector3.MoveTowards(
					this.transform.position,
					beforePostion,
					jumpSpeed*Time.deltaTime);
				if(this.transform.position == beforePostion)
				{
					jumpFlg = true; 
					waitTime = 0.0f;
					jumpInterval = Random.Range(0.5f,2.0f);
				}
			}
		}
	}
}
