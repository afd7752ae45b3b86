/*
 * Tutorial card that pauses line drawing while shown. After 0.6 s, any release closes it.
 */
using UnityEngine;

public class TutorialChalk : MonoBehaviour {

	Tutorial tutorial ;
	[SerializeField]
	public GameObject arrow;
	private float noneTime = 0.6f;

	// Use this for initialization
	void Start () {

		tutorial = transform.parent.GetComponent<Tutorial>();

		// Drawing stays off until the release in Update calls DrawStart.
		tutorial.player.linedraw.DrawStop();

		iTween.MoveTo(arrow,iTween.Hash("y",5,"time",1f,"islocal",true,"looptype",iTween.LoopType.loop,"easetype",iTween.EaseType.easeOutQuad));
	}
	
	// Update is called once per frame
	void Update () {

		if(noneTime > 0) {
			noneTime -= Time.deltaTime;
		}
		
		// Releases in the first 0.6 s are ignored.
		if(Input.GetMouseButtonUp(0) && noneTime <= 0){ 
			tutorial.player.linedraw.DrawStart();
			tutorial.player.HideTutorial();
		}

	}
}
