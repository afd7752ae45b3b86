/*
 * Tutorial step that loops a hand animation and waits for a press on the collider named start
 * followed by a release on the one named end. That pair hides the tutorial through the parent
 * Tutorial's player. Any other release before the step is done deletes every drawn line.
 */
using UnityEngine;

public class TutorialLine : MonoBehaviour {

	//チュートリアルからのラインを描かれることを防ぐため
	Tutorial tutorial = null;

	[SerializeField]
	public GameObject hand = null;

	private bool startTouchFlg = false;
	private bool EndTouchFlg = false;

	void Start () {
		// Requires a Tutorial component on the parent object.
		tutorial = transform.parent.GetComponent<Tutorial>();

		//アニメーション
		iTween.MoveTo(hand, iTween.Hash(
			"x", 32f
			,"y", 6.5f
			,"time", 1.7f
			,"islocal", true
			,"looptype", iTween.LoopType.loop
			,"easetype", iTween.EaseType.easeOutQuad
			)
		);

	}

	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			if (Physics.Raycast(ray, out hit)) {
				GameObject obj = hit.collider.gameObject;
				if (obj.name == "start") {
					startTouchFlg = true;
				} else {
					startTouchFlg = false;
				}
			} 
		}

		if (Input.GetMouseButtonUp(0)) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			if (Physics.Raycast(ray, out hit)) {
				GameObject obj = hit.collider.gameObject;
				if (obj.name == "end") {
					if(startTouchFlg){
						tutorial.player.HideTutorial();
						EndTouchFlg = true;
					}
				} else {
					startTouchFlg = false;
				}
			} 

			// EndTouchFlg is never cleared here, so lines stop being deleted once the step is
			// done.
			if (!EndTouchFlg) {
				tutorial.player.linedraw.AllDelete();
			}
		}
	}
}
