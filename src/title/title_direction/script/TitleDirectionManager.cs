/*
 * Title screen sequence built as a chain of StateBaseClass states. The main character's animation
 * is stopped, played, stopped and played again at 20 fps, and then the iTweenController components
 * are enabled one at a time in random order. Each state sets mIntervalTime before handing over to
 * the next.
 */
using UnityEngine;
using System.Collections.Generic;

public class TitleDirectionManager : StateBaseClass {
	[SerializeField]private tk2dSpriteAnimator[] mCharacterAnimation;
	[SerializeField]private iTweenController[] mCharacterMove;
	[SerializeField]private tk2dSpriteAnimator mMainCharacter;
	private int mCharacterMoveNo;

	private List<iTweenController> mCharacterMoveList = new List<iTweenController>();


	public void Start () {
		SetState(StateMainCharacterAnimationStop,true);
		mIntervalTime = 1.0f;//開始の間隔

		for(int i = 0;i < mCharacterMove.Length;i++){
			mCharacterMoveList.Add(mCharacterMove[i]);
		}
	}

	private void StateMainCharacterAnimationStop()
	{
		mMainCharacter.Stop();
		mIntervalTime = 0.5f;
		SetState(StateMainCharacterAnimationPlay,true);
	}
	private void StateMainCharacterAnimationPlay()
	{
		mMainCharacter.Play();
		mIntervalTime = 2.0f;
		SetState(StateMainCharacterAnimationStop2,true);
	}

	private void StateMainCharacterAnimationStop2()
	{
		mMainCharacter.Stop();
		mIntervalTime = 0.5f;
		SetState(StateMainCharacterAnimationPlay2,true);
	}
	private void StateMainCharacterAnimationPlay2()
	{
		mMainCharacter.Play();
		mMainCharacter.ClipFps = 20;
		mIntervalTime = 0.5f;
		SetState(StateAllStarAnimation,true);
	}

	private void StateAllStarAnimation()
	{
		if(mCharacterMoveList.Count > 0){
			// The integer Random.Range excludes its maximum, so the index is always valid.
			// Removing the picked entry enables each controller once, and an empty list ends the
			// sequence with a null state.
			mCharacterMoveNo = Random.Range(0,mCharacterMoveList.Count);
			mCharacterMoveList[mCharacterMoveNo].enabled = true;
			mCharacterMoveList.RemoveAt(mCharacterMoveNo);

		}else{
			SetState(null,true);
		}
		mIntervalTime = Random.Range(0.5f,3);//開始の間隔
	}
}
