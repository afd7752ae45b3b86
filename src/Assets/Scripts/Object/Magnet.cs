/*
 * Destroys itself when a Player-tagged object enters its trigger.
 */
using UnityEngine;

/// <summary>
/// 磁石クラス
/// </summary>
public class Magnet : MonoBehaviour {

	void	OnTriggerEnter( Collider collider ) {
		if(collider.gameObject.tag=="Player") {
			Destroy(this.gameObject);
		}
	}
}
