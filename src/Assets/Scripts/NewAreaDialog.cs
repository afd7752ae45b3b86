/*
 * Popup announcing a newly opened area. Pop(index) waits 3.5 seconds, then shows the frame with
 * the areaDialogList entry at that index, scales it up and plays the unlock sound. Close scales
 * the frame down and hides every entry. Close works only after the opening finishes, because
 * closeFlg is set 0.5 seconds after the scale-in.
 */
using UnityEngine;
using System.Collections;

public class NewAreaDialog : MonoBehaviour {
	public GameObject frame = null;
	public GameObject frameBack = null;
	public GameObject[] areaDialogList = null;

	private bool closeFlg = false;
	
	public void Init() {
		for (int i = 0; i < areaDialogList.Length; i++) {
			if (areaDialogList[i] != null) {
				areaDialogList[i].SetActive(false);
			}
		}
		frame.SetActive(false);	
		frameBack.SetActive(false);
	}
	
	public void Pop( int index ){
		StartCoroutine ("Fase1", index);
	}
	
	IEnumerator Fase1 ( int index ) {
		Debug.Log (index + "このステージを解放するよ");
		yield return new WaitForSeconds(3.5f);
		frame.SetActive(true);
		frameBack.SetActive(true);
		// index must be a valid position in areaDialogList with a non-null entry; Init and Fase2
		// skip nulls, but this line does not.
		areaDialogList[index].SetActive(true);
		// Scale is reset to 1 before ScaleFrom because a previous close leaves the frame at scale
		// 0, and ScaleFrom animates from 0 to the current scale.
		frame.transform.localScale = Vector3.one;
		iTween.ScaleFrom (frame, iTween.Hash(
			"x", 0
			,"y", 0
			,"time", 0.2f
			,"easetype", iTween.EaseType.linear
			)
		);
		AudioManager.Instance.SePlay (AudioManager.SE_INDEX.STAGE_OPEN,false, 0 ,1f, 1f);
		yield return new WaitForSeconds(0.5f);
		closeFlg = true;
	}
	
	public void Close(){
		if (closeFlg) {
			StartCoroutine ("Fase2");
		}
	}
	
	IEnumerator Fase2 () {
		
		iTween.ScaleTo (frame, iTween.Hash(
			"x", 0
			,"y", 0
			,"time", 0.2f
			,"easetype", iTween.EaseType.linear
			)
		);
		yield return new WaitForSeconds(0.3f);
		frame.SetActive(false);	
		frameBack.SetActive(false);
		
		for (int i = 0; i < areaDialogList.Length; i++) {
			if (areaDialogList[i] != null) {
				areaDialogList[i].SetActive(false);
			}
		}
	}
}
