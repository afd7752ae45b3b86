/*
 * Checks the tag of any collider entering or staying in this trigger against RedLine and
 * GreenLine.
 */
using UnityEngine;

// 足場と触れたか判断させる
public class ScaffoldCollider : MonoBehaviour
{	
	public	Player player;	// プレイヤー情報

	// 当たり判定が入って来た時に呼ばれる
	void OnTriggerEnter (Collider collider)
	{
		if (collider.gameObject.tag == "RedLine") {
		}
			
		if (collider.gameObject.tag == "GreenLine") {
		}
	}
	
	// 当たり判定が居る間ずっと呼ばれる
	void OnTriggerStay (Collider collider)
	{
		if (collider.gameObject.tag == "RedLine") {
		}

		if (collider.gameObject.tag == "GreenLine") {
		}
	}
}
