/*
 * Tutorial card shown at the goal. It pauses line drawing, and after a 0.6 s lock any release
 * starts this object's Fase1, turns drawing back on and calls the player's HideTutorial. Fase1
 * spins the shared tutorial text away, then deactivates it.
 */
using UnityEngine;
using System.Collections;

public class TutorialGoal : MonoBehaviour {
	
	Tutorial tutorial ;

	private float noneTime = 0.6f;
	
	// Use this for initialization
	void Start () {
		
		tutorial = transform.parent.GetComponent<Tutorial>();
		
		tutorial.player.linedraw.DrawStop();
		
	}
	
	// Update is called once per frame
	void Update () {

		if(noneTime > 0) {
			noneTime -= Time.deltaTime;
		}
		
		if(Input.GetMouseButtonUp(0) && noneTime <= 0){ 

			// Runs this component's own Fase1, found by name.
			StartCoroutine("Fase1");

			tutorial.player.linedraw.DrawStart();
			tutorial.player.HideTutorial();
		}
	}

	IEnumerator Fase1()
	{
		//演出前はとりあえず消しておきます（目玉用）
		iTween.MoveTo(tutorial.tutorialText.gameObject,iTween.Hash("y",50,"time",0.7f,"islocal",true,"easetype",iTween.EaseType.linear));
		// Over 0.7 s the text moves to y 50, shrinks to zero and spins 720°. After one second it
		// is deactivated.
		iTween.ScaleTo(tutorial.tutorialText.gameObject,iTween.Hash("x",0,"y",0,"time",0.7f,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.RotateAdd(tutorial.tutorialText.gameObject,iTween.Hash("z",720,"time",0.7f,"islocal",true,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(1);

		//目玉は隠しておきます。
		tutorial.tutorialText.gameObject.SetActive(false);
	}
}
