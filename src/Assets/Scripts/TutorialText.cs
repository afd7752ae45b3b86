/*
 * Tutorial caption that starts hidden and transparent. Once active, FixedUpdate pulses its alpha
 * between 1 and 0.5, and Show scales it up from zero over half a second.
 */
using UnityEngine;

public class TutorialText : MonoBehaviour {

	public tk2dSprite text = null;
	Color color = Color.white;

	float pingpongTime = 0.0f;

	// Use this for initialization
	void Start () {
		pingpongTime = 0.0f;
		color = text.color;
		color.a = 0.0f;
		text.color = color;
		this.gameObject.SetActive(false);
	}

	void FixedUpdate () {
		pingpongTime += Time.deltaTime;
		// PingPong of time×1.2 over 0.5 completes a fade down and back about every 0.83 seconds.
		color.a = 1.0f - Mathf.PingPong(pingpongTime * 1.2f, 0.5f);
		text.color = color;
	}

	public void Show() {
		iTween.ScaleFrom (this.gameObject, iTween.Hash(
			"x", 0
			,"y", 0
			,"time", 0.5f
			,"islocal", true
			,"easetype", iTween.EaseType.easeOutQuad
			)
		);

	}
}
