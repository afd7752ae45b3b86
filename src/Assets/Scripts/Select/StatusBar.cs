/*
 * Reveals the Bars one at a time, Delay seconds apart. DateSet lights the first date bars.
 * AddDateSet then lights a further addNum bars after those, and the total added accumulates across
 * calls. Each Display or AddDisplay run lights one bar and then decides whether to start itself
 * again.
 */
using UnityEngine;
using System.Collections;

public class StatusBar : MonoBehaviour {
	
	public GameObject[] Bars;
	private int tryCount = 0;
	private int activeNum;
	private int addNum;
	private int addCount;
	public float Delay;

	void Start () {
		for(int i=0;i<Bars.Length;i++) {
			Bars[i].SetActive(false);
		}
	}

	//すていたすせってーーー！！（デフォルトからの）
	public void DateSet(int date){
		for(int i=0;i<Bars.Length;i++) {
			Bars[i].SetActive(false);
		}
		tryCount = 0;
		activeNum = date;
		StopCoroutine("Display");
		StartCoroutine("Display");
	}

	private void NextSet() {
		// Once the base bars are done, any pending added bars are replayed after them.
		if (activeNum > tryCount) {
			StartCoroutine("Display");
		}else if (addNum > 0) {
			AddDateReset();
		}
	
	}

	IEnumerator Display() {
		yield return new WaitForSeconds(Delay);
		Bars[tryCount].SetActive(true);
		tryCount++;
		NextSet();
	}

	/// <summary>
	/// Hides only the bars past the base count and reveals from there. For example, with activeNum
	/// 3 and addNum 2, bars 3 and 4 light and it stops at addCount 5.
	/// </summary>
	public void AddDateSet(int date) {
		for(int i=activeNum;i<Bars.Length;i++) {
			Bars[i].SetActive(false);
		}
		addCount = activeNum;
		addNum += date;
		StartCoroutine("AddDisplay");
	}
	
	private void AddNextSet() {
		if (activeNum + addNum > addCount) {
			StartCoroutine("AddDisplay");
		}
	}
	
	IEnumerator AddDisplay() {
		yield return new WaitForSeconds(Delay);
		// With nothing added there is no bar to light, and AddNextSet ends the chain.
		if(addNum != 0)
		{
			Bars[addCount].SetActive(true);
			addCount++;
		}

		AddNextSet();
	}

	public void AddDateReset() {
		addCount = activeNum;
		StartCoroutine("AddDisplay");
	}
									

}
