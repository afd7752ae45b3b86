/*
 * Spawns firework prefabs at random points around this object after EffectStart is called, with a
 * random pause between spawns.
 */
using UnityEngine;

//花火出すぞ
public class FireworksEffectsManager : MonoBehaviour
{
	[SerializeField]
	private FireworksEffects mFireworksEffectsPref;		//花火のプレハブ
	[SerializeField]
	private Vector2 mCreateRange;	//ランダムでどの位置で出すか
	[SerializeField]
	private Vector2 CREATE_INTERVAL;	//花火を出すタイミングをズラす
	private bool mEffectFlg;				//花火を出していいよフラグ
	private Vector3 mCreatePos;				//生成する位置
	private float mCreateInterval;			//生成するタイミングのずらし

	// 外部から叩かれると花火を出していいよの演出を入れる
	public void EffectStart()
	{
		mEffectFlg = true;		//花火出して〜
	}

	void Update()
	{
		// The timer keeps running before EffectStart, so the first firework appears in the first
		// frame after the call.
		mCreateInterval -= Time.deltaTime;
		if(mEffectFlg&&mCreateInterval <= 0)		//花火出るよ
		{
			mCreatePos = this.transform.position;			//場所を花火の位置で始めて
			// The offset is halved, so the range is the full width; an x of 10 gives offsets from
			// -5 to 5.
			mCreatePos.x += UnityEngine.Random.Range(-mCreateRange.x,mCreateRange.x) *0.5f;	//範囲内に生成される
			mCreatePos.y += UnityEngine.Random.Range(-mCreateRange.y,mCreateRange.y) *0.5f;
			
			FireworksEffects fireworks = Instantiate(mFireworksEffectsPref,mCreatePos,mFireworksEffectsPref.transform.rotation) as FireworksEffects;	//花火出す
			// Spawned fireworks move with this object.
			fireworks.transform.parent = this.transform;			//親をつける
			mCreateInterval = UnityEngine.Random.Range(CREATE_INTERVAL.x,CREATE_INTERVAL.y);	//出すタイミングをズラす
		}
	}
}
