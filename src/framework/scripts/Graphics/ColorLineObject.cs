using UnityEngine;

public class ColorLineObject : MonoBehaviour
{
	public tk2dSprite sprite;
	public float LifeTime = 3.0f;

	private Color color = new Color (1, 1, 1, 1);

	// Use this for initialization
	void Start ()
	{

	}

	// Update is called once per frame
	void FixedUpdate ()
	{
		// After 3 s, alpha drops 0.1 per fixed step. It fades in about ten steps and is then
		// destroyed.
		if (LifeTime > 0.0f) {
			LifeTime -= Time.deltaTime;
		} else {
			if (color.a > 0) {
				color.a -= 0.1f;
			} else {
				Destroy (gameObject);
			}
			sprite.color = color;
		}
	}
}
