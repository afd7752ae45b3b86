/*
 * Shows its object's name as text that floats for half a second. It then fades, optionally rising,
 * and destroys itself half a second after it is fully transparent.
 */
using UnityEngine;
using System.Collections;

public class PointDisplay : MonoBehaviour
{

	private Color	color = new Color(1, 1, 1, 1);	// 子のカラー
	private TextMesh text;							// 子のText
	public	bool	riseflg;						// 上昇フラグ
	private bool	fadeflg;						// フェードフラグ
	
	void Start ()
	{
		text = gameObject.transform.GetComponent<TextMesh> ();
		text.text = gameObject.name;
		StartCoroutine ("FadeStop");
	}

	void FixedUpdate ()
	{
		// フェードしていいね
		if (fadeflg) {
			// Alpha falls by 0.02 per fixed step, so a full fade from 1 takes 50 steps.
			color.a -= 0.02f;
			if (color.a < 0) {
				color.a = 0;
				StartCoroutine ("Delete");
			}
			text.renderer.material.color = color;
		}

		// 上昇しろ
		if (riseflg) {			
			Vector3 vec = new Vector3 (this.transform.position.x, this.transform.position.y + 0.1f, this.transform.position.z);
			this.transform.position = vec;
		}
	}

	// 0.5秒後にフェード開始させる
	IEnumerator FadeStop ()
	{		
		yield return new	WaitForSeconds (0.5f);
		fadeflg = true;
	}

	IEnumerator Delete ()
	{
		yield return new WaitForSeconds (0.5f);
		Destroy (gameObject);	
	}
}
