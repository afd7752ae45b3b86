/*
 * Reveals activeNum bars one at a time, Delay seconds apart, where activeNum is a base value plus
 * an accumulated addition. DateSet hides all bars, restarts the reveal from the first bar, and
 * saves the base value under the PlayerPrefs key in STATUS_US.
 */
using UnityEngine;
using System.Collections;

public class StatusBarController : MonoBehaviour
{

	public GameObject[] Bars;
	private int tryCount = 0;
	private int activeNum;
	private int baseNum;
	private int addNum;
	public float Delay;
	/// <summary>
	/// PlayerPrefs key under which DateSet saves the base value.
	/// </summary>
	public string STATUS_US = "none";

	void Start ()
	{
		for (int i=0; i<Bars.Length; i++) {
			Bars [i].SetActive (false);
		}
	}

	public void DateSet (int date, int adddate)
	{
		for (int i=0; i<Bars.Length; i++) {
			Bars [i].SetActive (false);
		}
		tryCount = 0;
		// A date of 0 or less keeps the previous base. A nonzero adddate adds to the running
		// total. For example, base 3, then adddate 2, lights 5 bars, but only 3 is saved.
		if (date > 0) {
			baseNum = date;
		}
		if (adddate != 0) {
			addNum += adddate;
		}
		activeNum = baseNum + addNum;
		StopCoroutine ("Display");
		StartCoroutine ("Display");
		PlayerPrefs.SetInt (STATUS_US, baseNum);
	}

	private void NextSet ()
	{
		tryCount++;
		StartCoroutine ("Display");
	}

	IEnumerator Display ()
	{
		yield return new WaitForSeconds (Delay);
		// Display stops itself once tryCount reaches activeNum.
		if (activeNum > tryCount) {
			Bars [tryCount].SetActive (true);
			
			NextSet ();
		}
	}
	
}
