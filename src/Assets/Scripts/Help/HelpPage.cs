/*
 * Shows or hides one help page, and slides its tab. Start hides the page. Show turns the page on
 * and moves the tab to local y 0 over 0.3 s. Hide turns the page off and moves the tab down to
 * local y -4.
 */
using UnityEngine;

public class HelpPage : MonoBehaviour {
	public GameObject pageObject;
	public GameObject tabObject;

	private void Start ()
	{
		this.pageObject.SetActive(false);
	}

	public void Show()
	{
		this.pageObject.SetActive(true);
		Up();
	}

	public void Hide()
	{
		this.pageObject.SetActive(false);
		Down();
	}

	void Up()
	{
		iTween.MoveTo(this.tabObject, iTween.Hash("y", 0, "time", 0.3f, "islocal", true, "easetype", iTween.EaseType.easeOutQuad));
	}

	void Down()
	{
		iTween.MoveTo(this.tabObject, iTween.Hash("y", -4, "time", 0.3f, "islocal", true, "easetype", iTween.EaseType.easeOutQuad));
	}
}
