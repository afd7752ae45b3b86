/*
 * A chalk stroke that fades out and destroys itself. LifeTime starts at 70 and drops by LifeSpeed
 * each FixedUpdate; alpha is LifeTime / 70. The object is destroyed once LifeTime reaches 0.
 */
using UnityEngine;

public class ChalkLine : MonoBehaviour
{
	private float LifeTime = 70.0f;
	/// <summary>
	/// Reassigned every FixedUpdate from the two flags, so a value set from outside lasts only
	/// until the next step.
	/// </summary>
	public float LifeSpeed = 0.1f;
	private bool DeleteFlg = false;		//チョークを消してもいいフラグ
	public bool EraserDeleteFlg = false;
	public tk2dSprite sprite;

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void FixedUpdate ()
	{
		//eraser on
		if (EraserDeleteFlg) {
			// The eraser takes priority over player contact. A full life of 70 lasts 700 fixed
			// steps normally, 140 after contact with the player and 70 when erased.
			LifeSpeed = 1;
		} 
		//玉が接触したらすごい勢いで減る
		else if (DeleteFlg) {
			LifeSpeed = 0.5f;
		} else {
			LifeSpeed = 0.1f;
		}
		
		if (LifeTime > 0) {
			LifeTime -= LifeSpeed;
		} else {
			Destroy (gameObject);
		}

		// Alpha is measured against the fixed starting life of 70, so a life shortened by
		// SetLifeTime starts partly transparent.
		sprite.color = new Color(1.0f,1.0f,1.0f, LifeTime / 70.0f);
	}

	void OnCollisionEnter (Collision collision)
	{
		if (collision.gameObject.tag == "Player") {
			DeleteFlg = true;
		}
	}

	public void EraserDelete ()
	{
		EraserDeleteFlg = true;
	}

	/// <summary>
	/// Scales the remaining life. For example, 0.5 called before any decay gives 35, and an alpha
	/// of 0.5.
	/// </summary>
	public void SetLifeTime (float per)
	{
		LifeTime *= per;
	}
}
