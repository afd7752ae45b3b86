/*
 * Drives one area button on the world map. Init reads saved clear flags to show or hide the button
 * and its clear marker and to pick its tint. FixedUpdate pulses the tint's alpha while the map
 * character stands on this area, or while the endless stage is selected. Direction plays an unlock
 * sequence that reveals the button, moves the character to it and saves the choice. btColor is
 * shared state that ClearTriangle copies every physics step, so Init must run before the pulsing
 * is meaningful.
 */
using UnityEngine;
using System.Collections;
using System;

public class AreaCheck : MonoBehaviour {
	/// <summary>
	/// The properties below compare with ==, so a combined flag value matches none of them.
	/// </summary>
	public StageFlag stageFlag = StageFlag.NormalStage;

	[Serializable]
	[Flags]
	public enum StageFlag
	{
		NormalStage = 0,
		EndlessStage = 1 << 0,
		BonusStage = 1 << 1,
	}

	[SerializeField]
	private SelectWorld selectWorld = null;

	[SerializeField]
	private int selectArea;

	[SerializeField]
	private GameObject clearFlag = null;

	[SerializeField]
	private tk2dSprite bt = null;
	
	public Color btColor;
	bool colorChangeFlg;

	public bool isEndless{
		get{ return stageFlag == StageFlag.EndlessStage;}
	}
	public bool isBonus{
		get{ return stageFlag == StageFlag.BonusStage;}
	}
	public bool isNormal{
		get{ return stageFlag == StageFlag.NormalStage;}
	}

	public void Init () {
		btColor = bt.color;

		if (stageFlag == StageFlag.NormalStage) {
			// A normal area whose stage 5 clear flag is missing or 0 stays white and has no clear
			// marker; otherwise it gets the orange tint (1, 0.8, 0.4).
			if (PlayerPrefs.GetInt("DEFINE_CLEAR_" + selectArea + "_" + 5, 0) == 0) {
				if (clearFlag != null) {
					clearFlag.SetActive(false);
				}
				btColor = new Color(255 / 255.0f,255 / 255.0f,255 / 255.0f,255 / 255.0f);
			
				int beforeArea = selectArea - 1;
				//一つ前のエリアがクリアされていない時はオブジェクトを非アクティブにする
				if (PlayerPrefs.GetInt("DEFINE_CLEAR_" + beforeArea + "_" + 5, 0) == 0 && selectArea != 1) {
					bt.gameObject.SetActive(false);
				}
			} else {
				if (clearFlag != null) {
					clearFlag.SetActive(true);
				}
				btColor = new Color(255 / 255.0f,0.8f,0.4f,255 / 255.0f);
			}
		}
		bt.color = btColor;
	}

	void FixedUpdate () {
		// && binds before ||, so this reads: (character on this area and world not endless) or
		// (world endless and this is the endless area).
		if (selectWorld.selectChara.index == selectArea - 1 && !selectWorld.isEndless 
		|| (selectWorld.isEndless && isEndless) ) {
			// Alpha bounces between 0.5 and 1 in 0.02 steps, about 25 physics steps each way;
			// colorChangeFlg holds the current direction.
			if (colorChangeFlg) {
				if (btColor.a < 255 / 255.0f) {
					btColor.a += 0.02f;
				} else {
					colorChangeFlg = !colorChangeFlg;
				}
			} else {
				if (btColor.a > 0.5f) {
					btColor.a -= 0.02f;
				} else {
					colorChangeFlg = !colorChangeFlg;
				}
			}
		} else {
			  btColor.a = 255 / 255.0f;
		}
		bt.color = btColor;
	}

	public void Direction () {
		if (!isNormal) {
			return;
		}
		StartCoroutine("Fase1");
	}
	
	// 解放演出
	IEnumerator Fase1 () {
		if (clearFlag != null) {
			clearFlag.SetActive(false);
		}
		bt.gameObject.SetActive(false);

		// Blocks input for 5 seconds while the waits below run for 3.2 seconds; 2 more seconds are
		// added at the end.
		selectWorld.stageSelect.SetNoResponseTime(5.0f);

		// フェードの反映を待つ
		yield return new WaitForSeconds(1.0f);

		//ステージ開放エフェクト
		GameObject open_effect = (GameObject)Instantiate(selectWorld.stageSelect.stageOpenEffect.gameObject, new Vector3(), Quaternion.identity);
		open_effect.transform.parent = transform;
		open_effect.transform.localPosition = Vector3.zero;
		yield return new WaitForSeconds(0.7f);
		bt.gameObject.SetActive(true);
		yield return new WaitForSeconds(1.5f);

		Debug.Log (selectArea);
		// Area numbers are 1-based while the character index is 0-based.
		selectWorld.MoveChara(selectArea - 1);
			
		selectWorld.SaveSelect();

		selectWorld.stageSelect.AddNoResponseTime(2.0f);
	}
}
