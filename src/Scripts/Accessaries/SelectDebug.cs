/*
 * Rewrites saved clear flags, scores and work flags in PlayerPrefs so that stage and area
 * unlocking can be tested from the select screen. Keys follow the pattern
 * DEFINE_CLEAR_{world}_{stage}, where the world number is the world selector's 0-based character
 * index plus one and stages run from 1 to 8. ClickOpen and ClickClose act on whichever
 * StageSelect.State is current, world view or area view, and write nothing in any other state. The
 * ClickArea methods ignore the state and target one fixed world each.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectDebug : MonoBehaviour
{

	//ステージ
	public StageSelect stageSelect;
    //ワールドセレクト
    public SelectWorld selectWorld;
	/// <summary>
	/// Indexed by the world selector's 0-based character index, so there is one entry per world.
	/// Each entry's own selectChara index picks the stage within that world.
	/// </summary>
	public SelectArea[] selectArea;

	/// <summary>
	/// Only marks stages as cleared (value 1). Scores and the _WORK flags are left as they are.
	/// </summary>
	private void ClickOpen()
    {
		//エンドレス時は実行しない
		if(selectWorld.isEndless)
        {
			return;
        }
        //面開放
        if (stageSelect.State == StageSelect.STATE_WORLD)
        {
            // The world number is 1-based: selector index 0 writes keys DEFINE_CLEAR_1_1 through
            // DEFINE_CLEAR_1_8.
            int num = selectWorld.selectChara.index+1;
            PlayerPrefs.SetInt("DEFINE_CLEAR_" + num + "_" + 1, 1);
            PlayerPrefs.SetInt("DEFINE_CLEAR_" + num + "_" + 2, 1);
            PlayerPrefs.SetInt("DEFINE_CLEAR_" + num + "_" + 3, 1);
            PlayerPrefs.SetInt("DEFINE_CLEAR_" + num + "_" + 4, 1);
            PlayerPrefs.SetInt("DEFINE_CLEAR_" + num + "_" + 5, 1);
            PlayerPrefs.SetInt("DEFINE_CLEAR_" + num + "_" + 6, 1);
            PlayerPrefs.SetInt("DEFINE_CLEAR_" + num + "_" + 7, 1);
            PlayerPrefs.SetInt("DEFINE_CLEAR_" + num + "_" + 8, 1);
        }
        //ステージ開放
        if (stageSelect.State == StageSelect.STATE_AREA)
        {
            int num = selectWorld.selectChara.index+1;
            // The stage number is 1-based too. For example, world index 1 with stage index 2 gives
            // num 2 and stage 3, so the loop below sets DEFINE_CLEAR_2_3, _2_2 and _2_1: the
            // chosen stage and every stage before it.
            int stage = selectArea[selectWorld.selectChara.index].selectChara.index+1;
            for (int i = stage; i > 0; i--)
            {
                PlayerPrefs.SetInt("DEFINE_CLEAR_" + num + "_" + i, 1);
            }
        }
    }

    /// <summary>
    /// Undoes progress by writing 0, not by deleting keys. The clear flag, the score and the _WORK
    /// clear flag of each affected stage are all zeroed.
    /// </summary>
    private void ClickClose()
    {
        //面閉じ
        if (stageSelect.State == StageSelect.STATE_WORLD)
        {
            int num = selectWorld.selectChara.index+1;
            PlayerPrefs.SetInt("DEFINE_CLEAR_" + num + "_" + 1, 0);
            PlayerPrefs.SetInt("DEFINE_CLEAR_" + num + "_" + 2, 0);
            PlayerPrefs.SetInt("DEFINE_CLEAR_" + num + "_" + 3, 0);
            PlayerPrefs.SetInt("DEFINE_CLEAR_" + num + "_" + 4, 0);
            PlayerPrefs.SetInt("DEFINE_CLEAR_" + num + "_" + 5, 0);
            PlayerPrefs.SetInt("DEFINE_CLEAR_" + num + "_" + 6, 0);
            PlayerPrefs.SetInt("DEFINE_CLEAR_" + num + "_" + 7, 0);
            PlayerPrefs.SetInt("DEFINE_CLEAR_" + num + "_" + 8, 0);
            PlayerPrefs.SetInt("DEFINE_SCORE_" + num + "_" + 1, 0);
            PlayerPrefs.SetInt("DEFINE_SCORE_" + num + "_" + 2, 0);
            PlayerPrefs.SetInt("DEFINE_SCORE_" + num + "_" + 3, 0);
            PlayerPrefs.SetInt("DEFINE_SCORE_" + num + "_" + 4, 0);
            PlayerPrefs.SetInt("DEFINE_SCORE_" + num + "_" + 5, 0);
            PlayerPrefs.SetInt("DEFINE_SCORE_" + num + "_" + 6, 0);
            PlayerPrefs.SetInt("DEFINE_SCORE_" + num + "_" + 7, 0);
            PlayerPrefs.SetInt("DEFINE_SCORE_" + num + "_" + 8, 0);
            //作業用クリア状況
            PlayerPrefs.SetInt("DEFINE_CLEAR_" + num + "_" + 1 + "_WORK", 0);
            // Concatenation runs left to right from a string, so the stage number is appended as
            // text, not added. World 2 gives DEFINE_CLEAR_2_1_WORK, DEFINE_CLEAR_2_2_WORK and so
            // on.
            PlayerPrefs.SetInt("DEFINE_CLEAR_" + num + "_" + 2 + "_WORK", 0);
            PlayerPrefs.SetInt("DEFINE_CLEAR_" + num + "_" + 3 + "_WORK", 0);
            PlayerPrefs.SetInt("DEFINE_CLEAR_" + num + "_" + 4 + "_WORK", 0);
            PlayerPrefs.SetInt("DEFINE_CLEAR_" + num + "_" + 5 + "_WORK", 0);
            PlayerPrefs.SetInt("DEFINE_CLEAR_" + num + "_" + 6 + "_WORK", 0);
            PlayerPrefs.SetInt("DEFINE_CLEAR_" + num + "_" + 7 + "_WORK", 0);
            PlayerPrefs.SetInt("DEFINE_CLEAR_" + num + "_" + 8 + "_WORK", 0);
        }
        //ステージ閉じ
        if (stageSelect.State == StageSelect.STATE_AREA)
        {
            int num = selectWorld.selectChara.index+1;
            // This is the mirror of ClickOpen: the reset runs from the chosen stage up to stage 8.
            // For stage index 2 that is stages 3 to 8, so stages 1 and 2 keep their flags and
            // scores.
            int stage = selectArea[selectWorld.selectChara.index].selectChara.index+1;
            for (int i = stage; i <= 8; i++)
            {
                PlayerPrefs.SetInt("DEFINE_CLEAR_" + num + "_" + i, 0);
                PlayerPrefs.SetInt("DEFINE_SCORE_" + num + "_" + i, 0);
                PlayerPrefs.SetInt("DEFINE_CLEAR_" + num + "_" + i + "_WORK", 0);
            }
        }
    }

    private void ClickUpdate()
    {
        // Delegates to StageSelect.ClickUpdate; no PlayerPrefs keys are written here.
        stageSelect.ClickUpdate();
    }

    /// <summary>
    /// Unlike ClickOpen, these methods ignore the current state and endless mode. Each one always
    /// marks stages 1 to 8 of one hard-coded world number, 1 to 5, as cleared.
    /// </summary>
    private void ClickArea1()
    {
        //エリア
        PlayerPrefs.SetInt("DEFINE_CLEAR_1_1", 1);
        PlayerPrefs.SetInt("DEFINE_CLEAR_1_2", 1);
        PlayerPrefs.SetInt("DEFINE_CLEAR_1_3", 1);
        PlayerPrefs.SetInt("DEFINE_CLEAR_1_4", 1);
        PlayerPrefs.SetInt("DEFINE_CLEAR_1_5", 1);
        PlayerPrefs.SetInt("DEFINE_CLEAR_1_6", 1);
        PlayerPrefs.SetInt("DEFINE_CLEAR_1_7", 1);
        PlayerPrefs.SetInt("DEFINE_CLEAR_1_8", 1);
    }

    private void ClickArea2()
    {
        //エリア
        PlayerPrefs.SetInt("DEFINE_CLEAR_2_1", 1);
        PlayerPrefs.SetInt("DEFINE_CLEAR_2_2", 1);
        PlayerPrefs.SetInt("DEFINE_CLEAR_2_3", 1);
        PlayerPrefs.SetInt("DEFINE_CLEAR_2_4", 1);
        PlayerPrefs.SetInt("DEFINE_CLEAR_2_5", 1);
        PlayerPrefs.SetInt("DEFINE_CLEAR_2_6", 1);
        PlayerPrefs.SetInt("DEFINE_CLEAR_2_7", 1);
        PlayerPrefs.SetInt("DEFINE_CLEAR_2_8", 1);
    }

    private void ClickArea3()
    {
        //エリア
        PlayerPrefs.SetInt("DEFINE_CLEAR_3_1", 1);
        PlayerPrefs.SetInt("DEFINE_CLEAR_3_2", 1);
        PlayerPrefs.SetInt("DEFINE_CLEAR_3_3", 1);
        PlayerPrefs.SetInt("DEFINE_CLEAR_3_4", 1);
        PlayerPrefs.SetInt("DEFINE_CLEAR_3_5", 1);
        PlayerPrefs.SetInt("DEFINE_CLEAR_3_6", 1);
        PlayerPrefs.SetInt("DEFINE_CLEAR_3_7", 1);
        PlayerPrefs.SetInt("DEFINE_CLEAR_3_8", 1);
    }

    private void ClickArea4()
    {
        //エリア
        PlayerPrefs.SetInt("DEFINE_CLEAR_4_1", 1);
        PlayerPrefs.SetInt("DEFINE_CLEAR_4_2", 1);
        PlayerPrefs.SetInt("DEFINE_CLEAR_4_3", 1);
        PlayerPrefs.SetInt("DEFINE_CLEAR_4_4", 1);
        PlayerPrefs.SetInt("DEFINE_CLEAR_4_5", 1);
        PlayerPrefs.SetInt("DEFINE_CLEAR_4_6", 1);
        PlayerPrefs.SetInt("DEFINE_CLEAR_4_7", 1);
        PlayerPrefs.SetInt("DEFINE_CLEAR_4_8", 1);
    }

    private void ClickArea5()
    {
        //エリア
        PlayerPrefs.SetInt("DEFINE_CLEAR_5_1", 1);
        PlayerPrefs.SetInt("DEFINE_CLEAR_5_2", 1);
        PlayerPrefs.SetInt("DEFINE_CLEAR_5_3", 1);
        PlayerPrefs.SetInt("DEFINE_CLEAR_5_4", 1);
        PlayerPrefs.SetInt("DEFINE_CLEAR_5_5", 1);
        PlayerPrefs.SetInt("DEFINE_CLEAR_5_6", 1);
        PlayerPrefs.SetInt("DEFINE_CLEAR_5_7", 1);
        PlayerPrefs.SetInt("DEFINE_CLEAR_5_8", 1);
    }
}
