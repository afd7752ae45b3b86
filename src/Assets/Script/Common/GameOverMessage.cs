/*
 * Forwards a game-over to Result, choosing the boss-loss result or the plain game-over result.
 */
using UnityEngine;

/// <summary>
/// ゲームオーバーだった時に出てくるオブジェクト.
/// </summary>
public class GameOverMessage : MonoBehaviour
{
    public Result result;

	//==========================================================
	void Start ()
    {
	}

	//==========================================================
	void FixedUpdate ()
    {
	}
    
	/// <summary>
	/// _waitTime is passed on only for a boss loss. A normal game over calls StartResult without
	/// it.
	/// </summary>
	public void StartMessage(bool _bossLose=false,float _waitTime=0f)
    {
		//ボスゲームオーバー
		if(_bossLose){
			result.StartResult(Result.RESULT_TYPE.BOSS_LOSE,_waitTime);
		}else
		{
			result.StartResult(Result.RESULT_TYPE.GAME_OVER);
		}
    }
}
