/*
 * Plays the four-part clear message once StartMessage sets ClearFlg. Every fixed step, all four
 * GameClearDate timers count down together. Each part whose timer has expired and whose animation
 * is unfinished advances one step of fade and scale. The staggered goalTime values set the order.
 * When the last part's timer is up and the first part has finished, ps plays once and time_result
 * counts down.
 */
using UnityEngine;

public class GameClear : MonoBehaviour
{
	#region	//Inspector

	public GameClearDate	goalDate_g;

	public GameClearDate	goalDate_o;

	public GameClearDate	goalDate_a;

	public GameClearDate	goalDate_l;
	
	public ParticleSystem	ps;

	public Result			result;

	public Camera			mCamera;
	
	public float			time_result;

	
	private bool	ClearFlg		= false;
	private bool	ResultFlg		= true;
	private bool	StartResultFlg	= true;
	
	#endregion	//Inspector
	
	#region	//MonoBehaviour
	
	void FixedUpdate ()
	{
		if(ClearFlg)
		{
	    	// The timers keep going below zero. The only check is whether each timer is at or
	    	// below zero.
	    	TimeControl (Time.deltaTime);

			if (goalDate_g.goalStartFlg) {
				if (goalDate_g.goalTime <= 0) {
					GoalAnimationStart (goalDate_g);
				}
			}

			if (goalDate_o.goalStartFlg) {
				if (goalDate_o.goalTime <= 0) {
					GoalAnimationStart (goalDate_o);
				}
			}
			
			if (goalDate_a.goalStartFlg) {
				if (goalDate_a.goalTime <= 0) {
					GoalAnimationStart (goalDate_a);
				}
			}

			if (goalDate_l.goalStartFlg) {
				if (goalDate_l.goalTime <= 0) {
					GoalAnimationStart (goalDate_l);
				}
			}
				//クリアメッセージが出た後の処理
			if (goalDate_l.goalTime <= 0 && goalDate_g.goalStartFlg == false) {
				time_result	-= Time.deltaTime;	//リザルト表示時間
				if (ResultFlg) {
					// ResultFlg makes the particle play only on the first step that reaches this
					// block.
					ResultFlg = false;
					ps.Play ();					//パーティクル再生
				}
				if (time_result <= 0 && StartResultFlg) {
					StartResultFlg = false;
				}
			}
		}

	}

	#endregion

	//ゴールメッセージを前から順番にタイミングを決めて再生する
	/// <param name="f">The Time.</param>
	void TimeControl (float f)
	{
		goalDate_g.goalTime -= f;
		goalDate_o.goalTime -= f;
		goalDate_a.goalTime -= f;
		goalDate_l.goalTime -= f;
	}
	
	/// <summary>
	/// Advances one part's animation by one fixed step. Alpha rises by 0.05 per step until it
	/// reaches 1, which takes 20 steps. Scale grows by 0.05 per step, so from 0 it reaches 1.2
	/// after 24 steps. It is then clamped, and the part's particle plays. The next call shrinks it
	/// by 0.2, to about 1.0, and clears goalStartFlg so the part stops animating.
	/// </summary>
	void GoalAnimationStart (GameClearDate date)
	{
		//アニメーション再生
		Vector3 vec = date.goalOb.transform.localScale;
		//α値を徐々に上げてメッセージ表示
		if (date.goalSprite.color.a < 1) {
			Color c = date.goalSprite.color;
			c.a += 0.05f;
			date.goalSprite.color = c;
		}
		//スケールを大きくしながら中央へ移動してメッセージ表示
		if (date.goalFlg_1) {
			vec.x += 0.05f;
			vec.y += 0.05f;
			date.goalOb.transform.localScale = vec;

			if (vec.x >= 1.2f) {
				date.goalOb.transform.localScale = new Vector3 (1.2f, 1.2f, 1);
				date.goalFlg_1 = false;
				date.goalParticle.Play ();
			}
		//２段階目のアニメーション再生
		} else if (date.goalFlg_2) {
			vec.x -= 0.2f;
			vec.y -= 0.2f;
			date.goalOb.transform.localScale = vec;
			date.goalFlg_2 = false;
			date.goalStartFlg = false;
		}

		// Writes the object back to the field matching its No, so each part's No must be a unique
		// value from 1 to 4.
		switch (date.No) {
		case 1:
			goalDate_g = date;
			break;
		case 2:
			goalDate_o = date;
			break;
		case 3:
			goalDate_a = date;
			break;
		case 4:
			goalDate_l = date;
			break;
		}
	}
	
	//クリアメッセージを最初に表示する
	public	void	StartMessage()
	{
		// Repeat calls have no further effect once the sequence has started.
		if (ClearFlg == false) {
            ClearFlg = true;
		}
	}
}
