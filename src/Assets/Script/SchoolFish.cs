/*
 * Moves a spawned fish school left with a vertical bob around a fixed baseline, and destroys it
 * once it is more than 250 units left of its manager. FishManager must set manager before the
 * first step.
 */
using UnityEngine;

public class SchoolFish : MonoBehaviour {
	public FishManager manager;
	float speed;
	float time;
	float y;
	float defaultY;
	
	// Use this for initialization
	void Start () {
		defaultY=this.transform.localPosition.y;
		// The baseline is offset by a random amount between -15 and 30 and then stays fixed.
		defaultY+=Random.Range(30f,-15f);
		speed=Random.Range(-0.2f,-0.4f);
		time=Random.Range(2f,4f);
		y=Random.Range(0.5f,2.5f);
	}
	
	// Update is called once per frame
	void FixedUpdate () {
	
		if(manager.player.PlayerState==Player.STATE_NORMAL)
		{
			// While the player is in the normal state, 0.3% of the player's speed is added to the
			// horizontal step.
			this.transform.localPosition=new Vector3(this.transform.localPosition.x+speed+(manager.player.GetSpeed()*0.003f),defaultY +Mathf.PingPong(Time.time*time,y),this.transform.localPosition.z);
		}else
		{
			this.transform.localPosition=new Vector3(this.transform.localPosition.x+speed,defaultY +Mathf.PingPong(Time.time*time,y),this.transform.localPosition.z);
		}
		// manager.transform.position.x minus this school's world x is positive when the school is
		// left of the manager.
		float distance=manager.transform.position.x-this.transform.position.x;
		
		if(distance > 250f)
		{
			Destroy(this.gameObject);
		}
	}
}
