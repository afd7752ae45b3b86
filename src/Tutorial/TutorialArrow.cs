/*
 * Tutorial step that must be passed by dragging from the object named "start" to the one named
 * "end". A hand loops along the path as a hint. When the drag finishes, the player's HideTutorial
 * is called and ArrowHae components are added to the numbered arrow objects. Any other release
 * clears the drawn lines.
 */
using UnityEngine;

public class TutorialArrow : MonoBehaviour {

	private Tutorial tutorial;
	[SerializeField]
	public GameObject hand;

	[SerializeField]
	private int ArrowNum;

	private bool startTouchFlg;
	private bool EndTouchFlg;

	// Use this for initialization
	void Start () {
		// Must be a child of a Tutorial, as ShowTutorial sets up.
		tutorial = transform.parent.GetComponent<Tutorial> ();

		iTween.MoveTo(hand,iTween.Hash("x",-0.5f,"y",-22,"time",1.2f,"islocal",true,"looptype",iTween.LoopType.loop,"easetype",iTween.EaseType.easeOutQuad));
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			// A press that hits nothing leaves startTouchFlg as it was.
			if( Physics.Raycast(ray,out hit) )
			{
				GameObject obj = hit.collider.gameObject;
				if(obj.name == "start"){
					startTouchFlg = true;
				} else {
					startTouchFlg = false;
				}
			}
		}
		
		if(Input.GetMouseButtonUp(0)){
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			if( Physics.Raycast(ray,out hit) )
			{
				GameObject obj = hit.collider.gameObject;

				if(obj.name == "end"){
					
					if(startTouchFlg){
				
						tutorial.player.HideTutorial();
						EndTouchFlg = true;
				
						// Adds ArrowHae to objects named ArrowHae1 up to ArrowHaeN. For example,
						// ArrowNum 3 covers ArrowHae1, ArrowHae2 and ArrowHae3.
						for( int i = 1; i < ArrowNum + 1; i++ ) {
							GameObject.Find("ArrowHae" + i).AddComponent<ArrowHae>();
						}

					}
					
				} else {
					startTouchFlg = false;
				}
				
			}
			
			// Until the drag has succeeded once, every release clears the player's lines,
			// including releases that hit nothing.
			if(!EndTouchFlg){
				tutorial.player.linedraw.AllDelete();
			}
		}
		

	}
}
