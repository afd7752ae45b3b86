/*
 * Fades a block away once DeleteFlg is set, either from outside or here. It is set here when
 * BreakPlayer is on and a Player, BigRock or Icicle touches the block. Life drops by LifeSpeed
 * every physics step, sprite and smoke alpha follow Life/10, and the object is deactivated at Life
 * 0.
 */
using UnityEngine;

/// <summary>
/// インタラクティブブロッククラス
/// </summary>
public class BreakBlock : MonoBehaviour {

	// 消滅開始フラグ
	public bool DeleteFlg;
	private float Life = 10.0f;
	
	public float LifeSpeed;
	
	// ドリルで破壊できるかどうか
	public bool DestroyFlag = true;
	// プレイヤー自身でブロック破壊できるかどうか
	public bool BreakPlayer;
	
	// 5枚刻みの切るためのフラグ
	private bool StartDelete;
	
	// パーティクルスモーク
	public BrokenSmoke_CJ smoke;
	public tk2dSprite		sprite;
	
	// Use this for initialization
	void Start () {
		if( smoke == null ) {
			smoke = transform.FindChild ("breakEffect").GetComponent<BrokenSmoke_CJ>();
		}
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		Life-=LifeSpeed;
		// StartDelete makes this setup run only once; with DestroyFlag off it never runs.
		if(DeleteFlg&&DestroyFlag&&!StartDelete){
			collider.enabled = false;

			// ブロックのサイズをパーティクルに合わせる
			if(smoke!=null){
				smoke.ParticleSize(sprite.scale.x, sprite.scale.y);
			}

			// At 0.3 per step, a full Life of 10 lasts 34 steps.
			LifeSpeed = 0.3f;

			if(smoke!=null){
				smoke.StartParticle(true);
			}
			StartDelete = true;
		}
			
		sprite.color = new Color ( 1, 1, 1, Life / 10);

		if(smoke!=null){
			smoke.ParticleAlpha(Life / 10);
		}
		
		if(Life<=0){
			gameObject.SetActive(false);
		}
	}
	
	void	OnCollisionEnter( Collision collision ) {
		if(BreakPlayer) {
			if(collision.gameObject.tag=="Player" || collision.gameObject.tag=="BigRock" || collision.gameObject.tag == "Icicle") {
				if(!DeleteFlg) {
					DeleteFlg = true;
					
					// ブロック壊すSE
					AudioManager.Instance.SePlay(AudioManager.SE_INDEX.BLOCK_BREAK);
				}
			}
		}
	}
	void	OnTriggerEnter( Collider collision ) {
		if(BreakPlayer) {
			// The trigger path leaves out the player; only a physical collision with the player
			// breaks the block.
			if( collision.gameObject.tag == "BigRock" || collision.gameObject.tag == "Icicle" ) {
				if(!DeleteFlg) {
					DeleteFlg = true;
					
					// ブロック壊すSE
					AudioManager.Instance.SePlay(AudioManager.SE_INDEX.BLOCK_BREAK);
				}
			}
		}
	}
}
