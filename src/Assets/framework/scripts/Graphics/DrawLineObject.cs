/*
 * One drawn line segment: it deactivates itself if either end or its centre reaches the border
 * height. Otherwise it waits LifeTime seconds, fades, and destroys itself; Delete skips the wait.
 */
using UnityEngine;

public class DrawLineObject : MonoBehaviour {
	public LineDrawController lineDraw;
	
	public Vector3 startPos;
	public Vector3 endPos;

	public tk2dSprite sprite;
	public float LifeTime = 1.0f;

	private Color color = new Color(1, 1, 1, 1);


	// Use this for initialization
	void Start () {
		sprite.color = color;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if(startPos.y >= lineDraw.lineBorder.transform.position.y
			||endPos.y >= lineDraw.lineBorder.transform.position.y
			||gameObject.transform.position.y >= lineDraw.lineBorder.transform.position.y)
		{
			gameObject.SetActive(false);
		}

		// At 0.07 per step, full alpha drops to zero or below after 15 steps, and the object is
		// destroyed on the step after that.
		if (LifeTime > 0.0f) {
			LifeTime -= Time.deltaTime;
		} else {
			if (color.a > 0) {
				color.a -= 0.07f;
			} else {
				Destroy (gameObject);
			}
			sprite.color = color;
		}
	}

	public void Delete()
	{
		LifeTime = 0.0f;
	}

}
