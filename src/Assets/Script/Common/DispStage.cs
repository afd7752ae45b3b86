/*
 * Plays the stage intro: it shows the saved area's graphic, the stage number, or the endless or
 * bonus mark, then animates the frames in. Start sets up the display and calls Pop. Pop runs the
 * Fase1 coroutine, which triggers startSignal partway through and then settles the frames at their
 * anchors.
 */
using UnityEngine;
using System.Collections;

public class DispStage : MonoBehaviour {
	public GameObject[]  areaList;
	public TextMesh stageText;
	public GameObject areaFrame;
	public GameObject stageFrame;
	public GameObject stageObject;
	public GameObject endlessObject;
	public GameObject bonusObject;
	public GameObject areaAnchor;
	public GameObject stageAnchor;
	public StartSignal startSignal;
	public GameObject menuFrame;

	int area;
	int stage;
	
	// Use this for initialization
	void Start () {
		//前回選んだエリアとステージのデータをとる。
		area = PlayerPrefs.GetInt("SELECT_AREA");
		stage = PlayerPrefs.GetInt("SELECT_STAGE");
		// Areas are numbered from 1, so area N turns on areaList[N-1] and turns off every other
		// entry. An area of 0 turns all of them off.
		for(int i=0;areaList.Length > i;i++)
		{
			if(i==area-1)
			{areaList[i].SetActive(true);}else{
			areaList[i].SetActive(false);}
		}
		Debug.Log(area+"これが新のエリアナンバーだ!!");
		//エンドレスステージはステージ表示に代わりに∞が表示される。
		if(area==Define.AREA_ENDLESS)
		{
			stageObject.SetActive(false);
			endlessObject.SetActive(true);
			bonusObject.SetActive(false);
		}else if(area==Define.AREA_BONUS)
		{
			stageObject.SetActive(false);
			endlessObject.SetActive(false);
			bonusObject.SetActive(true);
		}else
		{
			stageObject.SetActive(true);
			endlessObject.SetActive(false);
			bonusObject.SetActive(false);
		}
		stageText.text = "" + stage;
		//始動させ
		Pop();
	}
	
	public void Pop()
	{
		// The coroutine is started by its string name, so renaming Fase1 breaks this call.
		StartCoroutine("Fase1");
	}
	
	IEnumerator Fase1()
	{
		// The frames start at triple scale and the menu sits 20 units up. The later tweens bring
		// both back to normal.
		areaFrame.transform.localScale= new Vector3(3,3,1);
		stageFrame.transform.localScale= new Vector3(3,3,1);
		menuFrame.transform.localPosition= new Vector3(0,20,0);
		//表示UIの初期位置を設定
		iTween.MoveFrom( areaFrame,iTween.Hash("x",-90,"time",1f,"islocal",true,"easetype",iTween.EaseType.easeOutQuad));//左から出てくる
		iTween.MoveFrom( stageFrame,iTween.Hash("x",200,"time",1f,"islocal",true,"easetype",iTween.EaseType.easeOutQuad));//右から出てくる
		iTween.RotateAdd(areaFrame,iTween.Hash("z",360 *3 ,"time",1f,"islocal",true,"easetype",iTween.EaseType.easeOutQuad));//いっぱい回る
		iTween.RotateAdd(stageFrame,iTween.Hash("z",360*3 ,"time",1f,"islocal",true,"easetype",iTween.EaseType.easeOutQuad));//いっぱい回る
		// startSignal pops 0.8 seconds in, before the 1-second entrance ends. The final move
		// starts 1.3 seconds in.
		yield return new WaitForSeconds(0.8f);
		startSignal.Pop();
		yield return new WaitForSeconds(0.5f);
		//一定時間後表示UIが指定したところまで動いて終了。
		iTween.MoveTo( areaFrame,iTween.Hash("x",areaAnchor.transform.position.x,"y",areaAnchor.transform.position.y ,"time",0.6f,"easetype",iTween.EaseType.easeOutQuad));
		iTween.MoveTo( stageFrame,iTween.Hash("x", stageAnchor.transform.position.x  ,"y",stageAnchor.transform.position.y,"time",0.6f,"easetype",iTween.EaseType.easeOutQuad));
		iTween.ScaleTo(areaFrame,iTween.Hash("x",1,"y",1,"time",0.6f,"islocal",true,"easetype",iTween.EaseType.easeOutQuad));
		iTween.ScaleTo(stageFrame,iTween.Hash("x",1,"y",1,"time",0.6f,"islocal",true,"easetype",iTween.EaseType.easeOutQuad));
		// The menu slides from local y 20 back to 0 over 0.6 seconds.
		iTween.MoveTo( menuFrame,iTween.Hash("y",0,"time",0.6f,"islocal",true,"easetype",iTween.EaseType.easeOutQuad));
	}
}
