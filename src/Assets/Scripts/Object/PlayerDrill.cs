/*
 * Places the drill at the offset and size from the selected character's CharaStatus.StatusTable
 * entry, unless roboFlg is set. Each physics step it then shifts by a random amount of up to 1
 * unit in x and y around that spot. A Block or IceBlock hit cuts the parent's velocity to 20%,
 * sets the block's BreakBlock.DeleteFlg and plays a sound. A Bubble hit also cuts the velocity and
 * calls SetBubbleDestroy.
 */
using UnityEngine;

/// <summary>
/// プレイヤードリルクラス
/// </summary>
public class PlayerDrill : MonoBehaviour {
	
	private Vector3 STPos;
	private Vector3 Vec3Box;

	// キャラクターNo
	private int CharaData;

	[SerializeField]
	// ロボットかどうか
	private bool roboFlg;
	
	// Use this for initialization
	void Start () {
		// キャラクターセット
		CharaData = PlayerPrefs.GetInt("SELECT_CHARA_DATA");

		if( !roboFlg ) {
			this.gameObject.transform.localPosition = CharaStatus.StatusTable[CharaData].drill_offset;
	
			this.gameObject.transform.localScale = Vector3.one * CharaStatus.StatusTable[CharaData].drill_size;
		}
		
		STPos = this.gameObject.transform.localPosition;
	}
	
	void FixedUpdate() {
		Vec3Box.x = Random.Range(-1.0f,1.0f);
		Vec3Box.y = Random.Range(-1.0f,1.0f);
		Vec3Box.z = -0.0001f;
		
		transform.localPosition = STPos + Vec3Box;
	}

	//========================================
	//接触関数
	//========================================
	void	OnTriggerEnter( Collider collider ) {
		if(collider.gameObject.tag=="Block" || collider.gameObject.tag=="IceBlock") {
            transform.parent.gameObject.rigidbody.velocity *= 0.2f;

            collider.gameObject.GetComponent<BreakBlock>().DeleteFlg = true;

			// ブロック壊すSE
			AudioManager.Instance.SePlay(AudioManager.SE_INDEX.BLOCK_BREAK);
		}
		if(collider.gameObject.tag=="Bubble") {
			transform.parent.gameObject.rigidbody.velocity *= 0.2f;
			
			collider.gameObject.GetComponent<BubbleSc>().SetBubbleDestroy();
		}
	}
}
