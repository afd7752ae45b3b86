/*
 * Map character that plays the saved character's animation. While a move time is running, it flips
 * its sprite horizontally to face the direction it moves. SelectArea calls Init after placing it
 * and calls SetMoveTime with the tween's length.
 */
using UnityEngine;

public class SelectChara : MonoBehaviour
{
	[SerializeField]
	private tk2dSpriteAnimator spriteAnimator = null;
	
	public int index = 0;
	private int charaIndex = 0;
	
	private Vector3 position;
	private Vector3 positionOld;
	public StageSelect stageSelect;

	private float moveTime;

	void Start(){
		positionOld = position;

		charaIndex = PlayerPrefs.GetInt("SELECT_CHARA_DATA", 0);
		spriteAnimator.Play( CharaStatus.StatusTable[charaIndex].animation );
	}
	
	public void Init()
	{
		position = this.transform.position;
		
		positionOld = position;
		
		spriteAnimator.Sprite.scale = new Vector3(0.07f,0.07f,1);
	}
	
	// 毎フレームの呼び出し
	void Update()
	{
		// Facing changes only while moveTime is positive. An x equal to the last frame's x counts
		// as moving right.
		if (moveTime > 0.0f) {
			position = this.transform.position;
			
			moveTime -= Time.deltaTime;
		
			//右に行ったら
			if (position.x >= positionOld.x) {
				spriteAnimator.Sprite.scale = new Vector3(0.07f,0.07f,1);
			}
			//左行ったら
			if (position.x < positionOld.x) {
				spriteAnimator.Sprite.scale = new Vector3(-0.07f,0.07f,1);
			}
			positionOld = position;
		}
	}

	//移動を止める時間を設定
	public void SetMoveTime (float time) {
		moveTime = time;
	}
}
