/*
 * Chases the player once they pass it, bouncing along a floor line, then slows down, fades and
 * removes itself. State 0 waits until the player is 30 units ahead. State 1 copies the player's
 * speed and bounces until the eraser passes a fixed point or gets ahead of the player; End then
 * schedules a stop after 6 seconds, while state 2 keeps bouncing with decaying speed. After the
 * stop, alpha fades and the object is destroyed 5.5 seconds after it becomes fully transparent.
 */
using UnityEngine;

public class Eraser : MonoBehaviour
{
	private Vector3 Move;
	private float TimeBox;
	private GameObject PlayerOb;
	
	private int State;
	private float DownPosY;
	private float SpeedDownPosX;
	private Vector3 Vec3Box;
	
	private bool EndFlg;
	private bool EndTrailFlg;
	private tk2dSprite sprite;
	private Color color;
	// Use this for initialization
	void Start ()
	{
		Move.x = 1.0f;
		Move.y = Move.z = 0.0f;
		TimeBox = 0.0f;
		PlayerOb = transform.parent.GetComponent<MapParts>().player.gameObject;
		// Subtracting local y from world y gives the parent's world y when the parent is unscaled
		// and unrotated; the floor sits 13 below that.
		DownPosY = -13.0f - transform.localPosition.y +transform.position.y;
		// The chase ends once the eraser is 100 units to the right of where it started.
		SpeedDownPosX = transform.position.x+100.0f;
		// Moves the eraser under its grandparent, which takes the map part out of its hierarchy
		// from here on.
		transform.parent = transform.parent.transform.parent;
		sprite = transform.Find("EraserMesh").GetComponent<tk2dSprite>();
		color = sprite.color;
	}
	
	// Update is called once per frame
	void FixedUpdate ()
	{
		if (EndFlg)
		{
			if(0.0f<color.a)
			{
				color.a -= 0.02f;
			}
			else if(!EndTrailFlg)
			{
				EndTrailFlg = true;
				Invoke("EndTrail",5.5f);
			}
			sprite.color = color;
		}
		else
		{
			
			switch(State)
			{
				case 0:
				if(PlayerOb.transform.position.x-30.0f>transform.position.x)
				{
					// Horizontal speed is fixed at 85% of the player's speed at this moment and is
					// not updated later in state 1.
					Move = PlayerOb.rigidbody.velocity;
					Move.x *= 0.85f;
					Move.y = 0.0f;
					State = 1;
					AudioManager.Instance.SePlay(AudioManager.SE_INDEX.ERASER,false,0.0f,1.0f, 1.0f);
				}
				break;
				
				case 1:
				{
					Vec3Box.x = Vec3Box.y =0.0f;
					Vec3Box.z = 1.0f;
					if(150.0f<transform.eulerAngles.z)
					{
						transform.eulerAngles -= Vec3Box;
					}
					// Gravity is applied by hand, 15 per step. Below the floor, the eraser is
					// snapped back to floor height and its y speed is flipped.
					Move.y += -15.0f;
					if(transform.position.y<DownPosY)
					{
						Vec3Box = transform.position;
						Vec3Box.y = DownPosY;
						transform.position = Vec3Box;
						Move.y*=-1.0f;
					}
					if(SpeedDownPosX<transform.position.x||PlayerOb.transform.position.x+20.0f<transform.position.x)
					{
						// Only state 1 calls End, so only one stop is scheduled.
						End(6);
						State = 2;
					}
					Vec3Box = rigidbody.velocity;
					// An extra x shift taken from the vertical speed: at y speed 0 it moves 0.5
					// per step, and at -25 it does not move.
					Vec3Box.x = (Vec3Box.y+25.0f)*0.02f;
					Vec3Box.y = 0.0f;
					transform.position += Vec3Box;
					this.rigidbody.velocity = Move;
				}break;
				
				case 2:
				{
					Vec3Box.x = Vec3Box.y = 0.0f;
					Vec3Box.z = 1.0f;
					if(150.0f<transform.eulerAngles.z)
					{
						transform.eulerAngles -= Vec3Box;
					}
					Move.y += -15.0f;
					if(transform.position.y<DownPosY)
					{
						Vec3Box = transform.position;
						Vec3Box.y = DownPosY;
						transform.position = Vec3Box;
						Move.y *= -1.0f;
					}
					// x speed loses 1% each step until EndInvoke zeroes the velocity.
					Move.x *= 0.99f;
					if(Move.x<0.7f)
					{
						State = 2;
					}
					Vec3Box = rigidbody.velocity;
					Vec3Box.x = (Vec3Box.y+25.0f)*0.02f;
					Vec3Box.y = 0.0f;
					transform.position += Vec3Box;
					this.rigidbody.velocity = Move;
				}break;
			}
		}
	}
	
	public void End(int delay = 0)
	{
		Invoke("EndInvoke",delay);
	}
	
	private void EndInvoke()
	{
		// Switches FixedUpdate to the fade branch, halts motion and stops the eraser sound.
		EndFlg = true;
		rigidbody.velocity = Vector3.zero;
		AudioManager.Instance.SeStop(AudioManager.SE_INDEX.ERASER);
	}
	
	private void EndTrail()
	{
		Destroy(gameObject);
	}
}
