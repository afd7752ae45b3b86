/*
 * Popup that shows the next one-hour bonus window, taken from BonusTime. Pop formats the window
 * and runs Fase1 to scale the frame in. Close runs Fase2 to scale it out and hide it. closeFlg is
 * set only 0.5 seconds after opening and is cleared when closing starts, so Close does nothing
 * during either animation.
 */
using UnityEngine;
using System.Collections;

public class BonusDialog : MonoBehaviour {

	public GameObject frame = null;
	public GameObject frameBack = null;
	public BonusTime bonusTime = null;

	private bool closeFlg = false;
	public TextMesh timeText = null;
	
	public void Init() {
		frame.SetActive(false);	
		frameBack.SetActive(false);
	}
	
	public void Pop(){
		string nextHour = bonusTime.nextHour.ToString("D2");
		// Example: nextHour 9 with nextMinute 5 is shown as 09:05〜10:05.
		int next = bonusTime.nextHour + 1;
		string next2Hour = next.ToString("D2");
		
		if (bonusTime.errorFlg) {
			timeText.text = "--:--〜--:--";
		} else {
			timeText.text = nextHour + ":" + bonusTime.nextMinute.ToString("D2") + "〜" 
				+ next2Hour + ":" + bonusTime.nextMinute.ToString("D2");
		}
		StartCoroutine ("Fase1");
	}
	
	IEnumerator Fase1 () {
		frame.SetActive(true);	
		frameBack.SetActive(true);
		// A zero-time scale to 0 comes first, so the 0.2-second scale-up starts from nothing.
		iTween.ScaleTo (frame, iTween.Hash(
			"x", 0
			,"y", 0
			,"time", 0.0f
			)
		);
		iTween.ScaleTo (frame, iTween.Hash(
			"x",1
			,"y",1
			,"time", 0.2f
			,"easetype", iTween.EaseType.linear
			)
		);
		yield return new WaitForSeconds(0.5f);
		closeFlg = true;
	}
	
	public void Close(){
		if (closeFlg) {
			closeFlg = false;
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
	}
}
