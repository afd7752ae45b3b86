/*
 * Handles the stage map of one area. Init places the character above the saved stage, MoveChara
 * tweens it along the stage markers to a new stage, and the Click handlers decide whether a tap
 * enters the current stage or moves to another. selectStage, nextIndex and selectChara.index hold
 * 0-based stage indexes, while SELECT_STAGE and AreaData use 1-based numbers. StageSelect's
 * no-response time blocks taps while the character moves, and FixedUpdate hides the enter button
 * for as long as it lasts.
 */
using UnityEngine;

public class SelectArea : MonoBehaviour {
	public StageSelect stageSelect = null;
	public SelectChara selectChara = null;

	private int selectStage;
	
	public int selectArea = 1;
	public GameObject[] AreaPath;
	public StageCheck[] stageCheck;

	private int nextIndex = 0;
	
	private GameObject[] worldPathObject = null;
	private Vector3[] worldPath = null;
	
	public GameObject inBt = null;

	// Use this for initialization
	public void Init () {
		// SELECT_STAGE is saved 1-based with a default of 1, so stage 3 loads as index 2; the
		// result must be a valid AreaPath index.
		selectStage = nextIndex = selectChara.index = PlayerPrefs.GetInt( "SELECT_STAGE" , 1 ) - 1;
		//起動時の座標
		selectChara.transform.position = new Vector3(
			AreaPath[selectStage].transform.position.x
			,AreaPath[selectStage].transform.position.y + 3.0f
			,selectChara.transform.position.z		
		);
		
		//ステージ表示の初期化
		for (int i = 0; i < stageCheck.Length; i++) {
			stageCheck[i].Init();
		}
		
		selectChara.Init();
	}

	void FixedUpdate () {
		if (stageSelect.GetNoResponseTime () > 0) {
			//フリックの無反応タイム中なら入るボタンを非表示にする
			if (inBt.activeSelf) {
				inBt.SetActive(false);
			}

		} else {
			//入るボタンを復活
			if (!inBt.activeSelf) {
				inBt.SetActive(true);
			}
		}
	}
	
	// チャラの移動
	public void MoveChara ( int next_index) {

		// Example: moving from index 1 to 4 gives +3 and copies AreaPath[2..4]; moving from 4 to 1
		// gives -3, copies AreaPath[1..3] and reverses it to 3,2,1. In both cases the path runs
		// from the stop after the current one to the target.
		int distanceIndex = next_index - selectChara.index;
		//次と今のステージまでの距離
		worldPathObject = new GameObject[System.Math.Abs(distanceIndex)];
		worldPath = new Vector3[System.Math.Abs(distanceIndex)];
		
		//次が大きい時と小さい時で条件をそれぞれ分ける
		if (distanceIndex > 0) {
			
			System.Array.Copy(AreaPath, selectChara.index + 1, worldPathObject, 0, System.Math.Abs(distanceIndex));
			
		} else {
			
			System.Array.Copy(AreaPath, selectChara.index - System.Math.Abs(distanceIndex), worldPathObject, 0, System.Math.Abs(distanceIndex));

			System.Array.Reverse(worldPathObject);
		}
		
		//ステージのポジションを取得して飛距離内のポジションに合わせて格納
		for (int i = 0; i < worldPathObject.Length; i++ ) {
			// Each point sits 3 units above its marker, matching the offset in Init, and keeps the
			// character's own z.
			worldPath[i] = new Vector3(
				worldPathObject[i].transform.position.x
				,worldPathObject[i].transform.position.y + 3.0f
				,selectChara.transform.position.z	
			);
		}
		
		// A one-step move tweens straight to the single point instead of following a path.
		if (System.Math.Abs(distanceIndex) == 1) {
			iTween.MoveTo(selectChara.gameObject, iTween.Hash(
				"x", worldPath[0].x
				,"y", worldPath[0].y
				,"time", System.Math.Abs(distanceIndex) * 0.4f
				,"easetype", iTween.EaseType.linear
				)
			);
		} else {
			//主人公の移動
			iTween.MoveTo(selectChara.gameObject, iTween.Hash(
				"path", worldPath
				,"time", System.Math.Abs(distanceIndex) * 0.4f
				,"easetype", iTween.EaseType.linear
				)
			);
		}
		
		// Every stop takes 0.4 seconds, and the same duration drives the sprite flipping, the
		// AreaData delay and the tap block, so all three end together. For example, 3 stops take
		// 1.2 seconds.
		selectChara.SetMoveTime(System.Math.Abs(distanceIndex) * 0.4f);

		// AreaData takes the 1-based stage number.
		stageSelect.areaData.SetData(selectArea, next_index + 1, System.Math.Abs(distanceIndex) * 0.4f);
		
		//フリックの無反応タイムの制御
		stageSelect.SetNoResponseTime( System.Math.Abs(distanceIndex) * 0.4f );

		//移動した地点のインデックスを保持
		selectChara.index = selectStage = next_index;
	}
	
	private void ClickStage() {
		AudioManager.Instance.SePlay (AudioManager.SE_INDEX.BT, false, 0, 1f, 1f);
		// Tapping the stage the character already stands on enters it.
		if (selectStage == nextIndex) {
			stageSelect.ClickStage();
			SaveSelect();
			return;
		}
		// Moving to index n needs DEFINE_CLEAR_<area>_n, which in 1-based numbering is the clear
		// flag of the stage before it. Index 0 is always allowed.
		if (PlayerPrefs.GetInt( "DEFINE_CLEAR_" + selectArea + "_" + nextIndex, 0) == 0 && nextIndex != 0) {
			return;
		}
		
		if (stageSelect.GetNoResponseTime() > 0) {
			return;
		}
		// Moves and saves before the tween ends, so SELECT_STAGE already names the target.
		MoveChara (nextIndex);
		SaveSelect();
	}
	
	public void SaveSelect() {
		PlayerPrefs.SetInt( "SELECT_STAGE" , selectStage + 1);
	}
	
	private void ClickReturn() {
		if (stageSelect.GetNoResponseTime() > 0) {
			return;
		}
		AudioManager.Instance.SePlay (AudioManager.SE_INDEX.BT, false, 0, 1f, 1f);
		stageSelect.ChangeWorld();
	}
	
	private void ClickChara () {
		if (stageSelect.GetNoResponseTime() > 0) {
			return;
		}
		if (stageSelect.load_flg) {
			return;
		}
		
		SaveSelect();
		
		AudioManager.Instance.SePlay (AudioManager.SE_INDEX.BT, false, 0, 1f, 1f);
		// Slides the select scene off to the left while the fade loads CharaSelect; load_flg makes
		// a second tap return early.
		iTween.MoveTo (stageSelect.selectScene, iTween.Hash(
			"x", -200.0f
			, "time", 0.7f
			, "islocal", true
			, "easetype", iTween.EaseType.easeOutQuad
		));
		
		stageSelect.fade.StartFade("CharaSelect");
		stageSelect.load_flg = true;

		//Ad
		AdManager.Instance.ShowiMobileBanner(false, AdManager.BANNER_POS.CENTER);
	}
	
	private void ClickStage1() {
		nextIndex = 0;
		ClickStage();
	}
	
	private void ClickStage2() {
		nextIndex = 1;
		ClickStage();
	}
	
	private void ClickStage3() {
		nextIndex = 2;
		ClickStage();
	}
	
	private void ClickStage4() {
		nextIndex = 3;
		ClickStage();
	}
	
	private void ClickStage5() {
		nextIndex = 4;
		ClickStage();
	}
	
	private void ClickStage6() {
		nextIndex = 5;
		ClickStage();
	}
	
	private void ClickStage7() {
		nextIndex = 6;
		ClickStage();
	}
	
	private void ClickStage8() {
		nextIndex = 7;
		ClickStage();
	}

	private void ClickInBt() {
		// Setting nextIndex to the current stage makes ClickStage take its enter branch.
		nextIndex = selectStage;
		ClickStage();
	}
}
