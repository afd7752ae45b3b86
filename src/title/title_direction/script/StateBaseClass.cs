/*
 * Calls the current state once every mIntervalTime seconds, clearing the timer just before the
 * call. SetState with _timeReset false keeps the elapsed time, and setting null stops the calls.
 */
using UnityEngine;

/// <summary>
/// 時間で進む状態遷移の基底クラス
/// mIntervalTime秒たつと今の状態を呼び出す。状態が次の状態をセットする。nullで止まる。
/// </summary>
public class StateBaseClass : MonoBehaviour {

	protected float mIntervalTime;

	private System.Action mState;
	private float mTime;

	protected void SetState( System.Action _state, bool _timeReset ){
		mState = _state;
		if( _timeReset ){
			mTime = 0.0f;
		}
	}

	void Update(){
		if( mState == null ){
			return;
		}
		mTime += Time.deltaTime;
		if( mTime >= mIntervalTime ){
			mTime = 0.0f;
			mState();
		}
	}
}
