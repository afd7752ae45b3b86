/*
 * Tutorial step passed by dragging from "start" to "end" while a hand loops sideways as a hint. A
 * press sets startTouchFlg only if it hits "start". A release on "end" after that calls the
 * player's HideTutorial and marks success. Otherwise the player's lines are cleared.
 */
using UnityEngine;

public class TutorialBigRock : MonoBehaviour {
	
	Tutorial tutorial;
	[SerializeField]
	public GameObject hand;

	
	bool startTouchFlg;
	bool EndTouchFlg;
	
	// Use this for initialization
	void Start () {
		// The Tutorial is taken from the parent, so this must be a child of it.
		tutorial = transform.parent.GetComponent<Tutorial> ();

		iTween.MoveTo(hand,iTween.Hash("x",23,"time",1.2f,"islocal",true,"looptype",iTween.LoopType.loop,"easetype",iTween.EaseType.easeOutQuad));
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			if( Physics.Raycast(ray,out hit) )
			{
				GameObject obj = hit.collider.gameObject;
				if(obj.name == "start"){
					//スタートをT時した
					startTouchFlg = true;
				} else {
					//うかつクリック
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
				// A release on any other collider cancels the drag, so a later release on "end"
				// needs a new press on "start".
				if(obj.name == "end"){

					if(startTouchFlg){
						//終了をタッチした
						//線描き解除する
						tutorial.player.HideTutorial();
						EndTouchFlg = true;
						
					}
					
				} else {
					startTouchFlg = false;
				}
				
			}
			
			// After success, releases no longer clear the lines.
			if(!EndTouchFlg){
				tutorial.player.linedraw.AllDelete();
			}
		}
		
	}
}
