/*
 * Computes daily one-hour bonus windows from the paired hour and minute lists. It shows either the
 * time left in the current window or the time until the next one. FixedUpdate reruns CheckBonus
 * once a second and blinks the colon every half second. CheckBonus rebuilds every window from
 * today's date, postpones any window that contains the saved DEFINE_BONUS_LAST time, and sets
 * bonusFlg, nextHour and nextMinute, which BonusDialog reads. A clock reading before year 2000
 * sets errorFlg and shows 99:99.
 */
using UnityEngine;
using System;

public class BonusTime : MonoBehaviour {

	[SerializeField]
	private int[] bonusHourList = null;

	[SerializeField]
	private int[] bonusMinuteList = null;

	private DateTime[] bonusTime;

	public bool bonusFlg = false;

	[SerializeField]
	private TextMesh hourText = null;

	[SerializeField]
	private TextMesh minuteText = null;
	
	[SerializeField]
	private TextMesh colonText = null;
	
	[SerializeField]
	private tk2dSprite frame = null;
	
	private DateTime nowTime;

	private float intervalTime = 0;

	private float colonTime = 0;

	public bool errorFlg = false;

	public int nextHour = 0;
	public int nextMinute = 0;

	// Use this for initialization
	void Start () {
		bonusTime = new DateTime[bonusHourList.Length];

		CheckBonus();
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		intervalTime += Time.deltaTime;

		if (intervalTime >= 1.0f) {
			intervalTime = 0.0f;
			CheckBonus();
		}

		colonTime += Time.deltaTime;
		
		if (colonTime >= 0.5f) {
			colonTime = 0.0f;
			colonText.renderer.enabled = !colonText.renderer.enabled;
		}
	}

	private void CheckBonus () {
		//最初のカウントで時間がボーナスの時間だったらカウント開始
		nowTime = DateTime.Now;

		// A date before year 2000 is treated as an invalid clock, and the window calculation is
		// skipped.
		if (nowTime.Year < 2000) {
			errorFlg = true;
			Debug.Log("Error!!");
		} else {
			errorFlg = false;
		}

		if (errorFlg == false) {
			int i = 0;
			while (i < bonusTime.Length) {
				bonusTime[i] = new DateTime(nowTime.Year, nowTime.Month, nowTime.Day, bonusHourList[i], bonusMinuteList[i], 0);

				//参照してきた時間が高得点を記録した今日の分だったら修正する
				DateTime lastTime = DateTime.Parse( PlayerPrefs.GetString( "DEFINE_BONUS_LAST", DateTime.MinValue.ToString() ) );
				// When the saved time lies in the future, the window is shifted later by that gap.
				if (nowTime < lastTime) {
					TimeSpan lastAddTime = DateTime.Parse( PlayerPrefs.GetString( "DEFINE_BONUS_LAST", DateTime.MinValue.ToString() ) ) - nowTime;
					bonusTime[i] = bonusTime[i].Add (lastAddTime);
				}

				//繰り上げてきた時間が現在時間の範囲内だったら
				DateTime bonusTimePlus = bonusTime[i].AddHours(1);
				// A window that contains the saved time is pushed 99 days ahead, which keeps it
				// out of both the current check and the next-window countdown.
				if (lastTime >= bonusTime[i] && lastTime < bonusTimePlus) {
					//ボーナスモードの時間を先延ばしにしておく
					bonusTime[i] = bonusTime[i].AddDays(99);
				}
				//登録された時間よりも現在時間が遅かったら
				else if (bonusHourList[i] < nowTime.Hour) {
					//登録された時間を一日先へ進める
					bonusTime[i] = bonusTime[i].AddDays(1);
				}
				i++;
			}
			//ボーナスのスタート時間の中に現在時間がないかをチェック
			int n = 0;
			while (n < bonusTime.Length) {
				DateTime test = bonusTime[n].AddHours(1);
				if (nowTime >= bonusTime[n] && nowTime < test) {
					Debug.Log ("nowBonus" + bonusTime[n].Hour);
					bonusFlg = true;
					break;
				}
				n++;
			}
			//ボーナスの時間が過ぎたら終える
			if (bonusFlg && CheckNokoriTime() < TimeSpan.Zero) {
				bonusFlg = false;
			}
		}

		if (errorFlg) {
			frame.SetSprite("sea_ato");
			hourText.text = "99";
			minuteText.text = "99";
		} else {
			//ボーナス中だったら残り時間を表示
			if ( bonusFlg ) {
				frame.SetSprite("sea_nokori");

				//残り時間を取得
				TimeSpan sa = CheckNokoriTime();

				hourText.text = sa.Hours.ToString("D2");
				minuteText.text = sa.Minutes.ToString("D2");

			} else {
				frame.SetSprite("sea_ato");
				//残り時間を取得
				TimeSpan sa = CheckAtoTime();

				double siSei = sa.TotalHours;
				// TotalHours includes whole days, so a window pushed 99 days ahead would exceed
				// two digits; the display caps it at 99.
				if (siSei > 99.0f) {
					siSei = 99.0f;
				}

				hourText.text = ((int)siSei).ToString("D2");
				minuteText.text = sa.Minutes.ToString("D2");
			}
		}
	}

	private TimeSpan CheckNokoriTime() {
		DateTime Limit = DateTime.MinValue;
		int n = 0;
		while (n < bonusTime.Length) {
			// Takes the first window whose start hour equals the current hour; its end is that
			// start plus one hour.
			if (bonusTime[n].Hour == nowTime.Hour) {
				Limit = bonusTime[n];
				break;
			}
			n++;
		}

		Limit = Limit.AddHours(1);	//1時間の延長

		TimeSpan sa = Limit - nowTime;
		return sa;
	}

	private TimeSpan CheckAtoTime() {
		// Starts from a huge value so the first window becomes the candidate. The window with the
		// smallest remaining hours wins, and its hour and minute are kept for BonusDialog.
		double atoHour = 999999999.9f;
		TimeSpan sa = new TimeSpan(0, 0, 0);
		for (int i = 0; i < bonusTime.Length; i++) {
			TimeSpan Limit2 = bonusTime[i] - nowTime;

			if (atoHour > Limit2.TotalHours) {
				atoHour = Limit2.TotalHours;
				sa = Limit2;
				nextHour = bonusTime[i].Hour;
				nextMinute = bonusMinuteList[i];
			}
		}

		return sa;
	}
}
