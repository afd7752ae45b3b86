/*
 * Launches one firework that climbs while its speed decays each physics step, then stops to burst
 * and later removes itself. Start gives it a random bright color, writing it into the particle
 * animator's color keys and the after-effect's start color. Once the speed drops below 5, the
 * after-effect stops looping and a destroy countdown begins. After a further half-second wait, the
 * emitter runs for 0.25 seconds and the fireworks sound plays.
 */
using UnityEngine;
using System.Collections;

//花火成分作る、かけたぜ
public class FireworksEffects : MonoBehaviour
{
	[SerializeField]
	private ParticleEmitter mEffect;//予めシーンに置かれた親
	[SerializeField]
	private float mMoveSpeed;//effectより上に移動する時の速度
	[SerializeField]
	private float mDestroyTime;//この時間経ったら消える

	private bool mEffectFlg;
	[SerializeField]
	private ParticleAnimator mParticleAnimator;	//色を子にセットする時使うよ
	[SerializeField]
	private ParticleSystem mAfterEffect;		//色をセット
	private Color mColor;						// カラー構造体
	private Color[] mColorAnimation;			// カラーアニメーション

	private float mWaitTime = 0.5f;				//吹き出し口が現れる時間

	void Start()
	{
		mEffectFlg = false;
		// Each channel is drawn from 0.5 to 1, so the random color is never dark.
		mColor.r = UnityEngine.Random.Range(0.5f,1);	//色決める
		mColor.g = UnityEngine.Random.Range(0.5f,1);
		mColor.b = UnityEngine.Random.Range(0.5f,1);
		mColorAnimation = mParticleAnimator.colorAnimation;		//カラーアニメーションを取得
		for (int i = 0; i < mParticleAnimator.colorAnimation.Length; i++)
		{														//色をセット
			// Each key keeps its own alpha, so only the hue changes and the fade curve stays as
			// authored.
			mColor.a = mColorAnimation[i].a;					//色にアルファ値の適用
			mColorAnimation[i] = mColor;						//色をアニメーションに適用
		}
		mParticleAnimator.colorAnimation = mColorAnimation;		//アニメーションに色を適用
		mColor.a = 1.0f;										//アルファ値戻す
		mAfterEffect.startColor = mColor;						//後演出の色をランダムで付ける
	}

	void FixedUpdate()
	{
		// The decay is per fixed step, so a speed of 100 falls below 5 after 59 steps.
		mMoveSpeed *= 0.95f;	//徐々に遅くなる
	}

	void Update()
	{
		if(mMoveSpeed >= 5.0f)	//ある速さより遅くなったら止まって打ち上がる演出を始める
		{
			this.transform.Translate(0.0f,mMoveSpeed * Time.deltaTime,0.0f);	//上がる
		}
		else
		{
			mAfterEffect.loop = false;

			mDestroyTime -= Time.deltaTime;	//破壊するまでカウント
			if(mDestroyTime <= 0)
			{
				Destroy(gameObject);//破壊する
			}
			// The flag lets the burst coroutine start once, not every frame after the wait ends.
			if(!mEffectFlg)
			{
				mWaitTime -= Time.deltaTime;
				if(mWaitTime <= 0)
				{
					mEffect.emit = true;	//出るようにする
					StartCoroutine(_EffectStop());	//タイマー呼ぶ
					mEffectFlg = true;	//フラグあげ	
				}
			}
		}
	}

	IEnumerator _EffectStop()
	{		
		yield return new WaitForSeconds(0.25f);
		mEffect.emit = false;	//止める
		AudioManager.Instance.SePlay(AudioManager.SE_INDEX.FIREWORKS, false, 0.0f, 1.0f, 1.0f); 
	}
}
