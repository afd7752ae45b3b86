/*
 * Refills chalk when a Player-tagged object that is not named Drill and has a Player component
 * stays in this trigger. An effect is spawned at the player with z lowered by 5 and parented to
 * the player. The line gauge gains 0.15, a sound plays, and the chalk is destroyed.
 */
using UnityEngine;

/// <summary>
/// チョーク処理クラス
/// </summary>
public class Chalk : MonoBehaviour {

	//*----------------------------------------------------------------------*
	//	衝突処理
	//*----------------------------------------------------------------------*
	void OnTriggerStay(Collider collider) {
		// 衝突相手が プレイヤー だったら
		if( collider.gameObject.tag == "Player" && collider.gameObject.name != "Drill" ) {
			Player player = collider.GetComponent<Player>();
			if( player == null ) return;

			Vector3 start_point = collider.transform.position;
			start_point.z -= 5;
			// エフェクト発生
			GameObject effetc = (GameObject)Instantiate(
				collider.GetComponent<Player>().itemChalkEffect, start_point, new Quaternion()
			);
			effetc.transform.parent = collider.transform;

			// チョークを％回復
			player.linegauge.PlusPoint(0.15f);
			
			// アイテム取得SE
			AudioManager.Instance.SePlay(AudioManager.SE_INDEX.GET_CHALK);
			
			// アイテム消滅
			Destroy(this.gameObject);
		}
	}
}
