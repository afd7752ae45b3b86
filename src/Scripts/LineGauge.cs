/*
 * Draws a clipped chalk gauge for Point, a 0..1 amount changed by PlusPoint and MinusPoint. Each
 * FixedUpdate eases the drawn width PointData toward Point and places the chalk particle at the
 * fill end. It plays that particle with a looped sound for a moment after MinusPoint, and pulses
 * the gauge toward red with a warning when Point is a quarter or less. After Result, Point drains
 * to zero and the warning is hidden.
 */
using UnityEngine;

public class LineGauge : MonoBehaviour {

	public Player player;

	public tk2dClippedSprite gauge;
	private float MaxPoint = 1.0f;
	public float Point = 1.0f;
	public float PointData = 1.0f;
	private float Adds;
	
	private float heal_time;

	public ParticleSystem gaugeEffect;
	private Vector3 gaugePos;
	private float gaugeEffectTime;

	private Color color;
	private float pingpongTime;
	private Vector3 scale;

	private bool resultFlg;

	public ParticleSystem gaugeScoreEffect1;
	public ParticleSystem gaugeScoreEffect2;
	public ParticleSystem gaugeScoreEffect3;

	public FewChalk fewChalk;

	private void Start(){
		gaugePos = gaugeEffect.transform.localPosition;
		color = gauge.color;
		scale = gauge.transform.localScale;
		pingpongTime = 0;
		fewChalk.Pop(false);

		StopGaugeScoreEffect();
	}

	void FixedUpdate(){
		//リザルト
		if( resultFlg ){
			if( Point > 0.0f ){
				Point -= Time.deltaTime * 0.5f;
				
			}else{
				StopGaugeScoreEffect();
			}
		}

		if( Point <= 0.0f ){
			Point = 0.0f;
		}

		// Rises are shown gradually: PointData climbs by Adds each tick, so PlusPoint(0.2) from
		// 0.5 steps by 0.02 toward 0.7. An overshoot is snapped back on the next tick, and any
		// fall is shown at once.
		if( Point != PointData ){
			if( Point > PointData ){
				if( Adds < 0 ){
					Adds = Mathf.Abs( Adds );
				}
				PointData += Adds;
				if( PointData > 1.0f ){
					PointData = Point;
				}
			}
			else{
				PointData = Point;
			}
		}

		gauge.ClipRect = new Rect( gauge.ClipRect.x, gauge.ClipRect.y, PointData, gauge.ClipRect.height );
		// The effect sits at the fill end, so Point 0.5 puts it at x 11.
		gaugePos.x = 22.0f * Point;
		gaugeEffect.transform.localPosition = gaugePos;

		if( Point <= 0 ){
			if( gaugeEffect.isPlaying ){
				gaugeEffect.Stop();
				AudioManager.Instance.SeStop(AudioManager.SE_INDEX.DRAW_CHALK);
			}
		}else if( gaugeEffectTime > 0 ){
			scale.x = 1.0f + Mathf.PingPong( (pingpongTime * 0.15f), 0.025f );
			scale.y = 1.0f + Mathf.PingPong( (pingpongTime * 0.15f), 0.025f );
			if( !gaugeEffect.isPlaying ){
				gaugeEffect.Play();
				AudioManager.Instance.SePlay( AudioManager.SE_INDEX.DRAW_CHALK,true );
			}
			gaugeEffectTime -= Time.deltaTime;
		}else{
			scale.x = 1.0f;
			scale.y = 1.0f;
			if( gaugeEffect.isPlaying ){
				gaugeEffect.Stop();
				AudioManager.Instance.SeStop(AudioManager.SE_INDEX.DRAW_CHALK);
			}
		}

		pingpongTime += Time.deltaTime;		

		if( !resultFlg ){
			if( Point <= 0.25f ){
				color.g = 1.0f - Mathf.PingPong( pingpongTime, 0.5f );
				color.b = 1.0f - Mathf.PingPong( pingpongTime, 0.5f );
				fewChalk.Pop(true);
			}else{
				color.g = Mathf.Lerp (color.g, 1.0f, 0.1f);
				color.b = Mathf.Lerp (color.b, 1.0f, 0.1f);
				fewChalk.Pop(false);
			}
		}else{	
			color.g = Mathf.Lerp (color.g, 1.0f, 0.1f);
			color.b = Mathf.Lerp (color.b, 1.0f, 0.1f);
			if( fewChalk.gameObject.activeSelf ){
				fewChalk.gameObject.SetActive(false);
			}
		}
		gauge.color = color;
		gauge.transform.localScale = scale;		
	}

	//float 消費量	  戻り値：オーバーフロー	
	public float PlusPoint( float plus_point ){
		// Adds a signed amount. Above MaxPoint the excess is dropped and 0 is returned. Below
		// zero, Point becomes 0 and the negative remainder is returned, so 0.1 plus -0.3 returns
		// -0.2.
		float overflow = 0;
		Point += plus_point;
		Adds = plus_point * 0.1f;
		if( Point  > MaxPoint ){
			//オーバーフロー
			Point = MaxPoint;
		}
		if( Point < 0 ) {
			overflow = Point;
			Point = 0;
		}
		return overflow;
	}

	public void MinusPoint( float minus_point ){
		Point -= minus_point;
		// Keeps the drawing effect running for 0.03 s, so it stays alive only while calls keep
		// coming each tick.
		gaugeEffectTime = 0.03f;
	}

	public void Result(){
		resultFlg = true;
		player.score.resultFlg = true;
		// Converts the remaining gauge to score, so 0.73 gives 73 points.
		player.score.AddScore( (int) (Point * 100) );
	}

	public void PlayGaugeScoreEffect(){
		if( Point <= 0 ){
			return;
		}
		if( !gaugeScoreEffect1.isPlaying ){
			gaugeScoreEffect1.Play();
			gaugeScoreEffect2.Play();
			gaugeScoreEffect3.Play();
		}
		AudioManager.Instance.SePlay( AudioManager.SE_INDEX.CHALK_BONUS );
	}

	public void StopGaugeScoreEffect(){
		if( gaugeScoreEffect1.isPlaying ){
			gaugeScoreEffect1.Stop();
			gaugeScoreEffect2.Stop();
			gaugeScoreEffect3.Stop();
		}
	}
}
