/*
 * Drives the character on the world map of the select screen. It restores the last selection from
 * PlayerPrefs, walks the character between areas along waypoint objects, and warps it to and from
 * the endless and bonus icons. SELECT_AREA holds either a 1-based area number or
 * Define.AREA_ENDLESS or Define.AREA_BONUS, and stageFlag records which of the three kinds of
 * place the character is at. Click handlers only set nextIndex or a to-flag and then call
 * ClickStage, which picks the move and saves the new selection. Each move sets StageSelect's
 * no-response time, during which FixedUpdate hides inBt.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectWorld : MonoBehaviour
{
	/// <summary>
	/// Which kind of location is current. isEndless and isBonus read it, and the warp methods
	/// switch it.
	/// </summary>
	public enum StageFlag
	{
		NormalStage, // =0 通常ステージ
		EndlessStage, // =1 エンドレス
		BonusStage, // =2 ボーナス
	};

	//ステージ
	public StageSelect stageSelect;
	//選択キャラ
	public SelectChara selectChara;
	//選択地域
	private int selectArea;
	//地域パス
	public AreaCheck[] AreaPath;
	//エリア
	public SelectArea[] areaList;
	//対象エリアパス
	public GameObject[] AreaRoot;
	//次のエリア
	int nextIndex;
	//移動パスワーク
	GameObject[] worldPathObject;
	/// <summary>
	/// Waypoints for the current MoveChara walk. Each is the matching AreaRoot object's position
	/// shifted by (-1, +3), keeping the character's own z; the same offset is used for every
	/// standing spot in this class.
	/// </summary>
	Vector3[] worldPath;
	//エンドレスアイコン取得用
	public AreaCheck endlessArea;
	//ボーナスアイコン取得用
	public AreaCheck bonusArea;

	// 現在選択しているステージ種別
	public StageFlag stageFlag;

	//エンドレスボタン押下フラグ
	private bool toEndlessFlg;

	//ボーナスボタン押下フラグ
	private bool toBonusFlg;

	//飛ぶ演出
	public SelectTeleport selectTeleport;
    //新エリアダイアログ
    public NewAreaDialog newAreaDialog;
	//ボーナスダイアログ
	public BonusDialog bonusDialog;
	//ボーナスタイム
	public BonusTime bonusTime;

	//エリアのタップの可動化
	public GameObject inBt;

	/// <summary>エンドレスかどうか</summary>
	public bool isEndless {
		get {
			return stageFlag==StageFlag.EndlessStage;
		}
	}

	/// <summary>ボーナスかどうか</summary>
	public bool isBonus {
		get {
			return stageFlag==StageFlag.BonusStage;
		}
	}

	/// <summary>
	/// 各エリアの移動パス上の位置
	/// </summary>
	int[] stageIndex = new int[]{0,2,4,8,12,15};
	
	/// <summary>
	/// Restores the saved selection and places the character instantly. SELECT_AREA defaults to 1,
	/// so a fresh save starts at area index 0. For a saved endless or bonus location, only the
	/// position and stageFlag come from the icon; the three indices still take the saved value
	/// minus one.
	/// </summary>
	public void Init()
	{
		selectArea = nextIndex = selectChara.index = PlayerPrefs.GetInt("SELECT_AREA",1)-1;
		
		if(PlayerPrefs.GetInt("SELECT_AREA")==Define.AREA_ENDLESS){
			selectChara.transform.position = new Vector3(endlessArea.transform.position.x - 1, 
				endlessArea.transform.position.y+ 3, selectChara.transform.position.z);
			toEndlessFlg = false;
			stageFlag = StageFlag.EndlessStage;
		}else if(PlayerPrefs.GetInt("SELECT_AREA")==Define.AREA_BONUS){
			selectChara.transform.position = new Vector3(bonusArea.transform.position.x - 1, 
				bonusArea.transform.position.y+ 3, selectChara.transform.position.z);
			toBonusFlg = false;
			stageFlag = StageFlag.BonusStage;
		}else{
			
	        selectChara.transform.position = new Vector3(AreaPath[selectArea].transform.position.x - 1, 
	            AreaPath[selectArea].transform.position.y+ 3, selectChara.transform.position.z);
		}
        for (int i=0;i< AreaPath.Length;i++) {
			AreaPath[i].Init();
		}

		endlessArea.Init();

        //エリア選択
        for (int i = 0; i < areaList.Length; i++)
        {
            areaList[i].Init();
            // Each area panel is initialised and then hidden, so the map shows with no panel open.
            areaList[i].gameObject.SetActive(false);
        }

        newAreaDialog.Init();
		bonusDialog.Init ();
        selectChara.Init();
	}

	/// <summary>
	/// キャラを選択中の位置へ即座に移動させる
	/// </summary>
	public void SkipMove()
	{
		// A zero-time iTween move snaps the character to the saved spot with the same (-1, +3)
		// offset as Init. The move time passed to SelectChara is then zeroed to match.
		if(PlayerPrefs.GetInt("SELECT_AREA") == Define.AREA_ENDLESS){
			iTween.MoveTo(selectChara.gameObject, iTween.Hash(
				"x", endlessArea.transform.position.x - 1,
				"y", endlessArea.transform.position.y + 3,
				"time", 0));
		}else if(PlayerPrefs.GetInt("SELECT_AREA") == Define.AREA_BONUS){
			iTween.MoveTo(selectChara.gameObject, iTween.Hash(
				"x", bonusArea.transform.position.x - 1,
				"y", bonusArea.transform.position.y + 3,
				"time", 0));
		}else{
        iTween.MoveTo(selectChara.gameObject, iTween.Hash(
            "x", AreaPath[selectArea].transform.position.x - 1,
            "y", AreaPath[selectArea].transform.position.y + 3,
            "time", 0));
		}
        selectChara.SetMoveTime(0.0f);
    }

	void FixedUpdate()
	{
		// inBt is active only while StageSelect reports no remaining no-response time. Checking
		// activeSelf first avoids calling SetActive on every fixed step.
		if(stageSelect.GetNoResponseTime() > 0){
			if(inBt.activeSelf){
				inBt.SetActive(false);
			}
		}else{
			if(!inBt.activeSelf){
				inBt.SetActive(true);
			}
		}

		// The endless high score follows stageFlag on every fixed step, so any warp that changes
		// the flag updates it with no extra call.
		if (isEndless) {
			stageSelect.endlessHighScore.Show ();
		} else {
			stageSelect.endlessHighScore.Hide ();
		}

	}
	/// <summary>
	/// キャラをパスに沿って次のエリアへ移動させる
	/// </summary>
	public void MoveChara(int next = -1)
    {
		if (next != -1) {
			nextIndex = next;
		}

		// Walk length is a distance along AreaRoot: stageIndex maps areas 0 to 5 to positions 0,
		// 2, 4, 8, 12 and 15. For example, area 1 to area 3 gives 8 - 2 = 6 steps.
		int stageNum = stageIndex [nextIndex] - stageIndex [selectChara.index];
		//パス作成内容
		worldPathObject = new GameObject[Mathf.Abs(stageNum)];
		worldPath = new Vector3[Mathf.Abs(stageNum)];

		if (stageNum > 0) {
			// Forward walk: for that example this copies AreaRoot[3..8], skipping the spot the
			// character stands on and ending on the target.
			System.Array.Copy (AreaRoot, stageIndex [selectChara.index] + 1, worldPathObject, 0, Mathf.Abs (stageNum));
		} else {
			// Backward walk, e.g. area 3 to area 1 (stageNum -6): this copies AreaRoot[2..7] and
			// reverses it to run 7 down to 2, again excluding the start and ending on the target.
			// When next equals the current index, both arrays are empty.
			System.Array.Copy (AreaRoot, stageIndex [selectChara.index] - Mathf.Abs (stageNum), worldPathObject, 0, Mathf.Abs (stageNum));
			System.Array.Reverse (worldPathObject);
		}

		for (int i = 0; i < worldPathObject.Length; i++) {
			worldPath [i] = new Vector3 (worldPathObject [i].transform.position.x - 1, worldPathObject [i].transform.position.y + 3, selectChara.transform.position.z);
		}

		//1区間0.2秒で移動
		iTween.MoveTo(selectChara.gameObject, iTween.Hash("path", worldPath, "time", Mathf.Abs(stageNum) * 0.2f,
			"easetype" , iTween.EaseType.linear));
        // The move time and the input lock both equal the tween length at 0.2 s per step, so the
        // 6-step example takes 1.2 s.
        selectChara.SetMoveTime(Mathf.Abs(stageNum) * 0.2f);
        stageSelect.SetNoResponseTime(Mathf.Abs(stageNum) * 0.2f);

        // Indices are updated when the walk starts, not when it ends, so a save made right after
        // this call already holds the target area.
        selectChara.index = selectArea = nextIndex;
    }

	//エンドレスモードへワープ
	void MoveCharaToEndless()
    {
        //移動中エフェクト
        iTween.MoveTo(selectChara.gameObject, iTween.Hash(
			"x", endlessArea.transform.position.x - 1,
			"y", endlessArea.transform.position.y + 3,
            "delay", 0.5f,
            "time", 0.0f,
            "easetype", iTween.EaseType.linear));

        //キャラ表示
        iTween.ScaleTo(selectChara.gameObject, iTween.Hash(
            "x", 0,
            "delay", 0.3f,
            "time", 0.2f,
            "easetype", iTween.EaseType.linear));

        //キャラ表示
        iTween.ScaleTo(selectChara.gameObject, iTween.Hash(
            "x", 1,
            "delay", 0.8f,
            "time", 0.2f,
            "easetype", iTween.EaseType.linear));
        //入力不可時間
        stageSelect.SetNoResponseTime(1.0f);

        //フラグ戻す
        toEndlessFlg = false;

		//エンドレスを開始する
		stageFlag = StageFlag.EndlessStage;

        //エフェクト開始
        selectTeleport.EffectStart();
        //fromテレポ移動
        selectTeleport.fromTeleport.transform.position = selectChara.transform.position;

        // Warp timeline: the character's width scales to 0 from 0.3 s to 0.5 s, it jumps with a
        // zero-time move at 0.5 s, and it scales back from 0.8 s to 1.0 s, all inside the 1 s
        // input lock and particle effect. fromTeleport is placed before the delayed move has run,
        // so it marks the departure spot.
        selectTeleport.toTeleport.transform.position = new Vector3(endlessArea.transform.position.x - 1,
			endlessArea.transform.position.y + 3 ,selectChara.transform.position.z);
    }

	//エンドレスモードから復帰
	void MoveCharaFromEndless()
    {
        //移動中エフェクト
        iTween.MoveTo(selectChara.gameObject, iTween.Hash(
            "x", AreaPath[nextIndex].transform.position.x - 1,
            "y", AreaPath[nextIndex].transform.position.y + 3,
            "delay", 0.5f,
            "time", 0.0f,
            "easetype", iTween.EaseType.linear));

        //キャラ表示
        iTween.ScaleTo(selectChara.gameObject, iTween.Hash(
            "x", 0,
            "delay", 0.3f,
            "time", 0.2f,
            "easetype", iTween.EaseType.linear));

        //キャラ表示
        iTween.ScaleTo(selectChara.gameObject, iTween.Hash(
            "x", 1,
            "delay", 0.8f,
            "time", 0.2f,
            "easetype", iTween.EaseType.linear));
        //入力不可時間
        stageSelect.SetNoResponseTime(1.0f);

        // The target is nextIndex, set by a ClickArea handler or by ClickInBt. Warps back to an
        // area update the indices; the warps into endless or bonus leave selectArea unchanged.
        selectChara.index = selectArea = nextIndex;
        //セレクト中に
        stageFlag = StageFlag.NormalStage;
		    
        //エフェクト開始
		selectTeleport.EffectStart();
		//fromテレポ移動
		selectTeleport.fromTeleport.transform.position = selectChara.transform.position;
		//toテレポ移動
		selectTeleport.toTeleport.transform.position = new Vector3(AreaPath[nextIndex].transform.position.x - 1,
		    AreaPath[nextIndex].transform.position.y + 3,selectChara.transform.position.z);
	}

	void MoveCharaFromBonus()
	{
		//移動中エフェクト
		iTween.MoveTo(selectChara.gameObject, iTween.Hash(
			"x", AreaPath[nextIndex].transform.position.x - 1,
			"y", AreaPath[nextIndex].transform.position.y + 3,
			"delay", 0.5f,
			"time", 0.0f,
			"easetype", iTween.EaseType.linear));

		//キャラ表示
		iTween.ScaleTo(selectChara.gameObject, iTween.Hash(
			"x", 0,
			"delay", 0.3f,
			"time", 0.2f,
			"easetype", iTween.EaseType.linear));

		//キャラ表示
		iTween.ScaleTo(selectChara.gameObject, iTween.Hash(
			"x", 1,
			"delay", 0.8f,
			"time", 0.2f,
			"easetype", iTween.EaseType.linear));
		//入力不可時間
		stageSelect.SetNoResponseTime(1.0f);

		selectChara.index = selectArea = nextIndex;
		//セレクト中に
		stageFlag = StageFlag.NormalStage;

		//エフェクト開始
		selectTeleport.EffectStart();
		//fromテレポ移動
		selectTeleport.fromTeleport.transform.position = selectChara.transform.position;
		//toテレポ移動
		selectTeleport.toTeleport.transform.position = new Vector3(AreaPath[nextIndex].transform.position.x - 1,
			AreaPath[nextIndex].transform.position.y + 3,selectChara.transform.position.z);
	}
		
	//ボーナスモードへワープ
	void MoveCharaToBonus()
	{
		//移動中エフェクト
		iTween.MoveTo(selectChara.gameObject, iTween.Hash(
			"x", bonusArea.transform.position.x - 1,
			"y", bonusArea.transform.position.y + 3,
			"delay", 0.5f,
			"time", 0.0f,
			"easetype", iTween.EaseType.linear));

		//キャラ表示
		iTween.ScaleTo(selectChara.gameObject, iTween.Hash(
			"x", 0,
			"delay", 0.3f,
			"time", 0.2f,
			"easetype", iTween.EaseType.linear));

		//キャラ表示
		iTween.ScaleTo(selectChara.gameObject, iTween.Hash(
			"x", 1,
			"delay", 0.8f,
			"time", 0.2f,
			"easetype", iTween.EaseType.linear));
		//入力不可時間
		stageSelect.SetNoResponseTime(1.0f);

		//フラグ戻す
		toBonusFlg = false;

		//ボーナスを開始する
		stageFlag = StageFlag.BonusStage;

		//エフェクト開始
		selectTeleport.EffectStart();
		//fromテレポ移動
		selectTeleport.fromTeleport.transform.position = selectChara.transform.position;

		selectTeleport.toTeleport.transform.position = new Vector3(bonusArea.transform.position.x - 1,
			bonusArea.transform.position.y + 3 ,selectChara.transform.position.z);
	}

	//エンドレスモードからボーナスモードへワープ
	void MoveCharaFromEndlessToBonus()
	{
		//移動中エフェクト
		iTween.MoveTo(selectChara.gameObject, iTween.Hash(
			"x", bonusArea.transform.position.x - 1,
			"y", bonusArea.transform.position.y + 3,
			"delay", 0.5f,
			"time", 0.0f,
			"easetype", iTween.EaseType.linear));

		//キャラ表示
		iTween.ScaleTo(selectChara.gameObject, iTween.Hash(
			"x", 0,
			"delay", 0.3f,
			"time", 0.2f,
			"easetype", iTween.EaseType.linear));

		//キャラ表示
		iTween.ScaleTo(selectChara.gameObject, iTween.Hash(
			"x", 1,
			"delay", 0.8f,
			"time", 0.2f,
			"easetype", iTween.EaseType.linear));
		//入力不可時間
		stageSelect.SetNoResponseTime(1.0f);

		//フラグ戻す
		toBonusFlg = false;

		//エフェクト開始
		selectTeleport.EffectStart();
		//fromテレポ移動
		selectTeleport.fromTeleport.transform.position = selectChara.transform.position;

		selectTeleport.toTeleport.transform.position = new Vector3(bonusArea.transform.position.x - 1,
			bonusArea.transform.position.y + 3 ,selectChara.transform.position.z);

		//ボーナスを開始する
		stageFlag = StageFlag.BonusStage;
	}

	//ボーナスモードからエンドレスモードへワープ
	void MoveCharaFromBonusToEndless()
	{
		//移動中エフェクト
		iTween.MoveTo(selectChara.gameObject, iTween.Hash(
			"x", endlessArea.transform.position.x - 1,
			"y", endlessArea.transform.position.y + 3,
			"delay", 0.5f,
			"time", 0.0f,
			"easetype", iTween.EaseType.linear));

		//キャラ表示
		iTween.ScaleTo(selectChara.gameObject, iTween.Hash(
			"x", 0,
			"delay", 0.3f,
			"time", 0.2f,
			"easetype", iTween.EaseType.linear));

		//キャラ表示
		iTween.ScaleTo(selectChara.gameObject, iTween.Hash(
			"x", 1,
			"delay", 0.8f,
			"time", 0.2f,
			"easetype", iTween.EaseType.linear));
		//入力不可時間
		stageSelect.SetNoResponseTime(1.0f);

		//フラグ戻す
		toEndlessFlg = false;

		//エフェクト開始
		selectTeleport.EffectStart();
		//fromテレポ移動
		selectTeleport.fromTeleport.transform.position = selectChara.transform.position;

		selectTeleport.toTeleport.transform.position = new Vector3(endlessArea.transform.position.x - 1,
			endlessArea.transform.position.y + 3 ,selectChara.transform.position.z);

		//エンドレスを開始する
		stageFlag = StageFlag.EndlessStage;
	}

    //ステージボタンを押した時
    void ClickStage()
    {
		//エンドレスに飛ぶ場合はエフェクトをかけないで飛ぶ
		if(toEndlessFlg && isEndless){
			// Branches are tested in order. Entering the current mode comes first, then the warps
			// triggered by the endless or bonus icons, and only then the area lock, which
			// therefore guards only returns from endless or bonus to a regular area.
			toEndlessFlg = false;
			stageSelect.ClickStage();//ログ
			SaveEndless();
			stageSelect.State = StageSelect.STATE_WORLD;
			PlayerPrefs.SetInt ("SELECT_STAGE_WORLD_FLG", 1);
			AudioManager.Instance.SePlay (AudioManager.SE_INDEX.BT);
		}else if(toBonusFlg && isBonus){
			// Bonus play starts only while bonusTime.bonusFlg is set; otherwise a dialog opens
			// instead. The flag is cleared either way, so the next tap starts fresh.
			if (bonusTime.bonusFlg) {
				//ボーナスに飛ぶ場合はエフェクトをかけないで飛ぶ
				toBonusFlg = false;
				stageSelect.ClickStage();//ログ
				SaveBonus();
				stageSelect.State = StageSelect.STATE_WORLD;
				PlayerPrefs.SetInt ("SELECT_STAGE_WORLD_FLG", 1);
			} else {
				
				bonusDialog.Pop ();
				//ボーナス時間外はダイアログを出す
				toBonusFlg = false;
			}
			AudioManager.Instance.SePlay (AudioManager.SE_INDEX.BT);
		}else if(isEndless && toBonusFlg){//エンドレスからボーナスへ
			//エンドレス時のみ
			MoveCharaFromEndlessToBonus();
            // Warp branches save SELECT_AREA at once, before the 1 s animation finishes.
            SaveBonus();
            AudioManager.Instance.SePlay(AudioManager.SE_INDEX.WARP);
        }else if(isBonus && toEndlessFlg){//ボーナスからエンドレスへ
			//ボーナス時のみ
			MoveCharaFromBonusToEndless();
			SaveEndless();
			AudioManager.Instance.SePlay (AudioManager.SE_INDEX.WARP);
		}else if(toEndlessFlg){//ステージからエンドレスへ
			//ステージ時のみ
			MoveCharaToEndless();
			SaveEndless();
			AudioManager.Instance.SePlay (AudioManager.SE_INDEX.WARP);
    }else if ((isEndless || isBonus) && PlayerPrefs.GetInt ("DEFINE_CLEAR_" + nextIndex + "_" + 5 ,0)==0&&nextIndex!=0){
			//移動出来ない状態
			return;
    }else if (isEndless){//エンドレスからステージへ
			//エンドレス時のみ
			MoveCharaFromEndless();
			// Reached only when the lock check just above passed. From endless or bonus, any area
			// index k other than 0 needs DEFINE_CLEAR_k_5 set, which in the 1-based key scheme is
			// stage 5 of the area before it; for nextIndex 2 that is DEFINE_CLEAR_2_5.
			SaveSelect();
			AudioManager.Instance.SePlay (AudioManager.SE_INDEX.WARP);
		}else if(toBonusFlg){//ステージからボーナスへ
			//ステージ時のみ
			MoveCharaToBonus();
			SaveBonus();
			AudioManager.Instance.SePlay (AudioManager.SE_INDEX.WARP);
		}else if(isBonus){//ボーナスからステージへ
			//ボーナス時のみ
			MoveCharaFromBonus();
			SaveSelect();
			AudioManager.Instance.SePlay (AudioManager.SE_INDEX.WARP);
		}else{
			// In normal mode, tapping the area the character stands on opens it. A locked area
			// (same stage-5 rule) or an active input lock ignores the tap; otherwise the character
			// walks there. The sound plays first, so ignored taps still sound.
			AudioManager.Instance.SePlay (AudioManager.SE_INDEX.BT);
			//ステージ閉じ中
			if (selectArea == nextIndex) {
				//地域を開く演出
				stageSelect.ChangeArea (selectArea);
				//選択地域
				SaveSelect();
			} else if (PlayerPrefs.GetInt ("DEFINE_CLEAR_" + nextIndex + "_" + 5 ,0)==0&&nextIndex!=0) {
				//移動出来ない状態
				return;
			} else if (stageSelect.GetNoResponseTime () > 0) {
				//移動出来ない状態
				return;
			} else {
				//キャラ移動
				MoveChara ();
				//選択地域
				SaveSelect();
			}
		}
		
    }

	public void SaveSelect()
	{
        // Stores the 1-based area number, the inverse of Init's minus one, and resets the saved
        // stage to Define.STAGE_1.
        PlayerPrefs.SetInt("SELECT_AREA", selectArea + 1);
        PlayerPrefs.SetInt("SELECT_STAGE", Define.STAGE_1);
    }

	void SaveEndless(){
		PlayerPrefs.SetInt ("SELECT_AREA", Define.AREA_ENDLESS);
	}

	void SaveBonus(){
		PlayerPrefs.SetInt ("SELECT_AREA", Define.AREA_BONUS);
		// DateTime.ToString stores local time in the current culture's format.
		PlayerPrefs.SetString("DEFINE_BONUS_LAST",System.DateTime.Now.ToString());
	}

    void ClickArea1()
    {
        // The area handlers map to 0-based indices 0 to 5, matching stageIndex. They set only the
        // target and leave every check to ClickStage.
        nextIndex = 0;
        ClickStage();
    }

	void ClickArea2()
    {
        nextIndex = 1;
        ClickStage();
    }

	void ClickArea3()
    {
        nextIndex = 2;
        ClickStage();
    }

	void ClickArea4()
    {
        nextIndex = 3;
        ClickStage();
    }

	void ClickArea5()
    {
        nextIndex = 4;
        ClickStage();
    }

    void ClickArea6()
    {
        nextIndex = 5;
        ClickStage();
    }

    void ClickEndlessArea()
    {
		// Ignored while a move or warp still holds the input lock, so the to-flag cannot be set
		// mid-animation.
		if (stageSelect.GetNoResponseTime () > 0) {
			return;
		}
		toEndlessFlg = true;
        ClickStage();
    }

	void ClickBonusArea()
	{
		if (stageSelect.GetNoResponseTime () > 0) {
			return;
		}
		toBonusFlg = true;
		ClickStage();
	}

	void ClickInBt()
	{
		// Re-enters the current location. In endless or bonus, the matching to-flag sends
		// ClickStage to its same-mode entry branch; in normal mode, nextIndex equal to selectArea
		// makes it open the current area.
		if (isEndless) {
			toEndlessFlg = true;
		}
		if (isBonus) {
			toBonusFlg = true;
		}
		nextIndex = selectArea;
		ClickStage();
    }
}
