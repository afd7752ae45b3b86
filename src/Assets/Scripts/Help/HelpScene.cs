/*
 * Runs the help popup. Pop grows the frame from zero scale and opens page 0, and the page buttons
 * switch between pages. Close shrinks the frame and, after a delay, hides every page and
 * deactivates the frame. Each open or close also moves the ad banner, and the banner's position on
 * close depends on titleFlg.
 */
using System.Collections;
using UnityEngine;

public class HelpScene : MonoBehaviour
{
	private int helpIndex;
	public HelpPage[] helpPage;

	public bool titleFlg = true;

	public GameObject frame;
	public bool showFlg = false;
	
	/// <summary>
	/// The frame starts at zero scale, so the first Pop can grow it from nothing.
	/// </summary>
	private void Start ()
	{
		this.frame.transform.localScale = new Vector3(0f, 0f, 1f);
	}
	
	/// <summary>
	/// Shows the page at index and hides every other page, so only one tab stays raised. An index
	/// outside the array hides them all.
	/// </summary>
	private void ChangeHelpPage(int index)
	{
		for(int i = 0; i < this.helpPage.Length; ++i)
		{
			if(i == index)
			{
				this.helpPage[i].Show();
			}
			else
			{
				this.helpPage[i].Hide();
			}
		}
	}

	/// <summary>
	/// Always reopens on page 0, whatever page was shown when the popup last closed. The frame
	/// scales to full size over 0.2 s.
	/// </summary>
	public void Pop()
	{
		this.showFlg = true;

		this.helpIndex = 0;
		this.frame.SetActive(true);
		ChangeHelpPage(this.helpIndex);
		iTween.ScaleTo(this.frame, iTween.Hash("x", 1f, "y", 1f, "time", 0.2f, "easetype", iTween.EaseType.linear));

		AdManager.Instance.ShowiMobileBanner(false, AdManager.BANNER_POS.CENTER);
	}

	public void Close()
	{
		this.showFlg = false;

		AudioManager.Instance.SePlay(AudioManager.SE_INDEX.BT_CANCEL);
		
		// The coroutine is started by name, so renaming Fase2 breaks it without a compile error.
		StartCoroutine("Fase2");

		if(this.titleFlg)
			AdManager.Instance.ShowiMobileBanner(true, AdManager.BANNER_POS.CENTER);
		else
			AdManager.Instance.ShowiMobileBanner(true, AdManager.BANNER_POS.LEFT);
	}

	/// <summary>
	/// The 0.3 s wait outlasts the 0.2 s shrink, so pages and frame are turned off only after the
	/// frame is already invisible.
	/// </summary>
	private IEnumerator Fase2()
	{
		iTween.ScaleTo(this.frame, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.3f);

		for(int i = 0; i < this.helpPage.Length; ++i)
		{
			this.helpPage[i].Hide();
		}
		this.frame.SetActive(false);
	}

	private void ClickPage0()
	{
		this.helpIndex = 0;
		ChangeHelpPage(this.helpIndex);
	}

	private void ClickPage1()
	{
		this.helpIndex = 1;
		ChangeHelpPage(this.helpIndex);
	}

	private void ClickPage2()
	{
		this.helpIndex = 2;
		ChangeHelpPage(this.helpIndex);
	}
	/// <summary>
	/// Needs at least four entries in helpPage; with fewer, index 3 is out of range.
	/// </summary>
	private void ClickPage3()
	{
		this.helpIndex = 3;
		ChangeHelpPage(this.helpIndex);
	}

	/// <summary>
	/// Moves forward and wraps. With four pages, index 3 goes back to 0.
	/// </summary>
	private void ClickNextPage()
	{
		if(this.helpPage.Length - 1 > this.helpIndex)
		{
			this.helpIndex++;
		}
		else
		{
			this.helpIndex = 0;
		}
		ChangeHelpPage(this.helpIndex);
	}
}
