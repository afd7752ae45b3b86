/*
 * Plays the unlock sound and scales the object up from zero over 0.5 s. End then waits SHOW_TIME,
 * sends OpenUnlockSuccessDialog to the SelectBase above it and hides the object.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// キャラロック解除演出。終わったら解放成功ダイアログを出す
/// </summary>
public class CharacterUnlock : MonoBehaviour {

	private const float SHOW_TIME = 1.5f;

	public void UNLOCK(){
		AudioManager.Instance.SePlay( AudioManager.SE_INDEX.CHARA_OPEN );
		iTween.ScaleFrom( gameObject, iTween.Hash( "x", 0.0f, "y", 0.0f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack ) );
		StartCoroutine( "End" );
	}

	private IEnumerator End(){
		yield return new WaitForSeconds( SHOW_TIME );
		GetComponentInParent<SelectBase>().SendMessage( "OpenUnlockSuccessDialog" );
		gameObject.SetActive( false );
	}
}
