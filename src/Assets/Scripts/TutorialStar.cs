/*
 * Tutorial step that stops line drawing when it starts. After 0.6 seconds, the next mouse release
 * restarts drawing and hides the tutorial.
 */
using UnityEngine;

public class TutorialStar : MonoBehaviour {

	Tutorial tutorial = null;

	private float noneTime = 0.6f;	//タップを無視する時間
	
	// Use this for initialization
	void Start () {
		tutorial = transform.parent.GetComponent<Tutorial>();
		tutorial.player.linedraw.DrawStop();
	}
	
	void Update () {
		if (noneTime > 0.0f) {
			noneTime -= Time.deltaTime;
		}

		if (Input.GetMouseButtonUp(0) && noneTime <= 0.0f) {
			tutorial.player.linedraw.DrawStart();
			tutorial.player.HideTutorial();
		}
	}
}
