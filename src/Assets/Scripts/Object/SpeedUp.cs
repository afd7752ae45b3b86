/*
 * Destroys itself as soon as a Player-tagged object enters its trigger.
 */
using UnityEngine;

/// <summary>
/// スピードアップクラス
/// </summary>
public class SpeedUp : MonoBehaviour {

	void	OnTriggerEnter( Collider collider ) {
		if(collider.gameObject.tag=="Player") {
			Destroy(this.gameObject);
		}
	}
}
