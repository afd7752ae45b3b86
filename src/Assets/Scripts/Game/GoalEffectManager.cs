/*
 * Starts every ParticleSystem and tk2dSpriteAnimator under the object once, on the first Update
 * after animationStart is set. mPlayFlg keeps them from being started again.
 */
using UnityEngine;

/// <summary>
/// ゴール演出。animationStartが立ったら子のパーティクルとアニメーションを再生する
/// </summary>
public class GoalEffectManager : MonoBehaviour {

	public bool animationStart;

	private bool mPlayFlg;

	void Update(){
		if( !animationStart || mPlayFlg ){
			return;
		}
		mPlayFlg = true;
		foreach( ParticleSystem ps in GetComponentsInChildren<ParticleSystem>() ){
			ps.Play();
		}
		foreach( tk2dSpriteAnimator anime in GetComponentsInChildren<tk2dSpriteAnimator>() ){
			anime.Play();
		}
	}
}
