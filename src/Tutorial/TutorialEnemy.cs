/*
 * Tutorial step with the same start-to-end drag check. A hand loops to the right and down as a
 * hint. Success calls the player's HideTutorial; otherwise each release clears the drawn lines.
 */
using UnityEngine;

public class TutorialEnemy : MonoBehaviour {

	Tutorial tutorial;
	[SerializeField]
	public GameObject hand;

	
	bool startTouchFlg;
	bool EndTouchFlg;
	
	// Use this for initialization
	void Start () {
		// Must be a child of a Tutorial so the parent lookup finds it.
		tutorial = transform.parent.GetComponent<Tutorial> ();
		
		iTween.MoveTo(hand,iTween.Hash("x",52,"y",-4.4f,"time",1.7f,"islocal",true,"looptype",iTween.LoopType.loop,"easetype",iTween.EaseType.easeOutQuad));
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			// A press on a collider other than "start" resets the flag. A press that hits nothing
			// keeps it.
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
			
			// Lines are cleared on every release until the first success, then never again.
			if(!EndTouchFlg){
				tutorial.player.linedraw.AllDelete();
			}
		}
		
	}
}
