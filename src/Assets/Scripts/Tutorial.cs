/*
 * Runs the in-game tutorial overlay. ShowTutorial creates a copy of the selected prefab as a child
 * and turns on a dark fade. FixedUpdate raises the fade alpha by 0.1 per step, up to 0.7, while
 * showFlg is set. It lowers the alpha to 0 and deactivates the fade once the flag is cleared.
 * HideTutorial clears the flag and destroys the current copy.
 */
using UnityEngine;
using System.Collections;

public class Tutorial : MonoBehaviour {

	/// <summary>
	/// These KIND_ values are indexes into tutorialList for ShowTutorial.
	/// </summary>
	public const int KIND_CHALK = 0;
	public const int KIND_ALLOW = 1;
	public const int KIND_STAR = 2;
	public const int KIND_STAR2 = 3;

	public Player player;
	[SerializeField]
	public GameObject[] tutorialList;
	public TutorialText tutorialText;
	private GameObject nowTutorial;

	public bool showFlg;
	[SerializeField]
	public tk2dSprite fade;
	private Color fadeColor;

	// Use this for initialization
	void Start () {
		// Only the alpha of the fade's own color is changed. The fade starts invisible and
		// inactive.
		fadeColor = fade.color;
		fadeColor.a = 0.0f;
		fade.color = fadeColor;
		fade.gameObject.SetActive (false);

		tutorialText.gameObject.SetActive (false);
	}
		
	void FixedUpdate () {
	
		if (showFlg == true) {
			// From alpha 0 this reaches 0.7 in about seven physics steps, and leaving takes about
			// the same.
			if(fadeColor.a < 0.7f)
				fadeColor.a += 0.1f;
			else
				fadeColor.a = 0.7f;
		} else {
			if(fadeColor.a > 0.0f)
				fadeColor.a -= 0.1f;
			else {
				fadeColor.a = 0.0f;
				fade.gameObject.SetActive (false);
			}
		}

		fade.color = fadeColor;

	}

	public void ShowTutorial(int kind = KIND_CHALK){
		showFlg = true;
		// The copy is parented to this object, which lets its Start find this Tutorial through
		// transform.parent. It is placed at z -30.
		nowTutorial = (GameObject)Instantiate(tutorialList[kind],new Vector3(),new Quaternion());
		nowTutorial.transform.parent = this.transform;
		nowTutorial.transform.localPosition = new Vector3(0,0,-30);
		fade.gameObject.SetActive (true);
		// The alpha is reset to 0 so each tutorial fades in again from clear.
		fadeColor.a = 0.0f;
		fade.color = fadeColor;
		
	}

	public void HideTutorial(){
		showFlg = false;
		Destroy (nowTutorial);
	}


	IEnumerator Fase1()
	{

		showFlg = false;

		//表示物を非表示にする
		for(var i = 0;i < tutorialList.Length;i++){
			tutorialList[i].SetActive(false);
		}
		//演出前はとりあえず消しておきます（ポポロン用）
		iTween.MoveTo(tutorialText.gameObject,iTween.Hash("y",-200,"time",0.7f,"islocal",true,"easetype",iTween.EaseType.linear));
		// Shrinks tutorialText to zero and moves it down over 0.7 s. After one second it is
		// deactivated if tutorialList has an active entry at index 3, which needs at least four
		// entries.
		iTween.ScaleTo(tutorialText.gameObject,iTween.Hash("x",0,"y",0,"time",0.7f,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.RotateAdd(tutorialText.gameObject,iTween.Hash("x",0,"y",0,"time",0.7f,"islocal",true,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(1);

		//ポポロンは隠しておきます。
		if(tutorialList[3].activeSelf) {
			tutorialText.gameObject.SetActive(false);
		}
	}
}
