using UnityEngine;

/// <summary>
/// Same dismissal as TutorialChalk: drawing is blocked until a release after 0.6 s.
/// </summary>
public class TutorialDrill : MonoBehaviour {
	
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
			tutorial.player.linedraw.DrawStart();
			tutorial.player.HideTutorial();
		}
		
	}
}
