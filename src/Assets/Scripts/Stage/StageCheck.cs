/*
 * Draws one stage button on the area map from saved progress, and plays that stage's unlock
 * animation. Init reads the clear flag, the previous stage's clear flag and the star count from
 * PlayerPrefs keys built from area and stage numbers. FixedUpdate makes the selected stage's
 * button blink. Direction plays a timed reveal that blocks input, spawns the open effect, brings
 * the button and path back, and moves the character there.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class StageCheck : MonoBehaviour
{
	[SerializeField]
	private SelectArea selectArea;
	[SerializeField]
	private int selectStage;
	[SerializeField]
	private GameObject clearFlag;
	[SerializeField]
	private GameObject beforeLine;
	[SerializeField]
	private tk2dSprite bt;
	[SerializeField]
	private tk2dSprite star;

	private Color btColor;
	private bool colorChangeFlg;

	public void Init()
	{
		btColor = bt.color;

		// A cleared stage gets the orange tint and its flag shown; an uncleared one stays white.
		if(PlayerPrefs.GetInt("DEFINE_CLEAR_" + selectArea.selectArea + "_" + selectStage, 0) == 0)
		{
			this.clearFlag.SetActive(false);
			btColor = new Color(1f, 1f, 1f, 1f);
		}
		else
		{
			this.clearFlag.SetActive(true);
			btColor = new Color(1f, 0.8f, 0.4f, 1f);
		}

		
		int beforeStage = selectStage - 1;
		// Stage 1 is never locked. Any other stage hides its button and path line until the stage
		// before it is cleared.
		if(selectStage != Define.STAGE_1)
		{
			if(PlayerPrefs.GetInt("DEFINE_CLEAR_" + selectArea.selectArea + "_" + beforeStage, 0) == 0)
			{
				if(this.beforeLine != null)
					this.beforeLine.SetActive(false);
				bt.gameObject.SetActive(false);
			}
			else
			{
				if(this.beforeLine != null)
					this.beforeLine.SetActive(true);
				bt.gameObject.SetActive(true);
			}
		}

		int starNum = PlayerPrefs.GetInt("DEFINE_STAR_" + selectArea.selectArea + "_" + selectStage, 0);
		// The sprite name is built from the saved star count, so "star_mini_0", "star_mini_1" and
		// so on must exist in the collection.
		star.SetSprite("star_mini_" + starNum);

		bt.color = btColor;
	}

	private void FixedUpdate()
	{
		// Only the button at selectChara.index + 1 blinks. Alpha moves 0.02 per fixed step, so 0.5
		// to 1 takes about 25 steps. Every other button is kept at full alpha.
		if(selectArea.selectChara.index == (selectStage - 1))
		{
			if(colorChangeFlg)
			{
				if(btColor.a < 1)
				{
					btColor.a += 0.02f;
				}
				else
				{
					colorChangeFlg = !colorChangeFlg;
				}
			}
			else
			{
				if(btColor.a > 0.5f)
				{
					btColor.a -= 0.02f;
				}
				else
				{
					colorChangeFlg = !colorChangeFlg;
				}
			}
		}
		else
		{
			btColor.a = 1;
		}

		bt.color = btColor;
	}

	public void Direction()
	{
		StartCoroutine("Fase1");
	}

	/// <summary>
	/// Timeline: everything is hidden and input is blocked for 2 s; at 1 s the effect spawns as a
	/// child of the button; at 1.7 s the button returns; at 3.2 s the path line returns; at 3.7 s
	/// the character moves and the selection is saved.
	/// </summary>
	private IEnumerator Fase1()
	{
		clearFlag.SetActive(false);
		bt.gameObject.SetActive(false);
		if(this.beforeLine != null)
			this.beforeLine.SetActive(false);

		this.selectArea.stageSelect.SetNoResponseTime(2f);
		yield return new WaitForSeconds(1f);

		GameObject open_effect = (GameObject)Instantiate(this.selectArea.stageSelect.stageOpenEffect.gameObject, new Vector3(), Quaternion.identity);
		open_effect.transform.parent = gameObject.transform;
		open_effect.transform.localPosition = Vector3.zero;

		yield return new WaitForSeconds(0.7f);
		bt.gameObject.SetActive(true);
		yield return new WaitForSeconds(1.5f);
		if(this.beforeLine != null)
			this.beforeLine.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		this.selectArea.MoveChara(this.selectStage - 1);

		this.selectArea.SaveSelect();
	}
}
