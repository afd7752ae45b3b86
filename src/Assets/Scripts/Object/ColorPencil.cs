/*
 * On contact with a Player-tagged object, sends it the message named in messageName, then destroys
 * this pencil.
 */
using UnityEngine;

/// <summary>
/// 色鉛筆クラス
/// </summary>
public class ColorPencil : MonoBehaviour {

	GameObject	targetObject;
	public	string	messageName = string.Empty;

	void	OnTriggerEnter( Collider collider ) {
		if( collider.gameObject.tag == "Player" ) {
			targetObject = collider.gameObject;
			if( targetObject ) {
				targetObject.SendMessage( messageName );
			}
			Destroy( base.gameObject );
		}
	}
}
