/*
 * Fades the endless-mode high score and its frame in or out. Show and Hide only set a flag, and
 * FixedUpdate moves the shared alpha by 0.1 per physics step toward 1 or 0, so a full fade takes
 * about 10 steps.
 */
using UnityEngine;

public class EndlessHighScore : MonoBehaviour {

	public tk2dSprite frame = null;
	public TextMesh highScore = null;
	private Color color;

	private bool showFlg = false;

	// Use this for initialization
	void Start () {
		color = frame.color;
		// Starts fully transparent, so nothing shows until Show is called.
		color.a = 0.0f;
		highScore.text = PlayerPrefs.GetInt("ENDLESS_HIGHSCORE", 0) + "";
		frame.color = color;
		highScore.color = color;
	}
	
	// Update is called once per frame
	void FixedUpdate () {

		if (showFlg) {
			if (color.a < 1.0f) {
				color.a += 0.1f;
			} else {
				color.a = 1.0f;
			}
		} else {
			if (color.a > 0.0f) {
				color.a -= 0.1f;
			} else {
				color.a = 0.0f;
			}
		}
		frame.color = color;
		highScore.color = color;
	}

	public void Show () {
		showFlg = true;
	}

	public void Hide () {
		showFlg = false;
	}
}
