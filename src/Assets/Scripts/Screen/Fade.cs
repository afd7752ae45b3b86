/*
 * StartFade raises fadeSprite's alpha toward 1 over FADE_TIME of frame time, then loads the named
 * scene. fadeFlg makes every later call do nothing, and this class never clears it.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 画面をフェードアウトしてからシーンを読み込む
/// </summary>
public class Fade : MonoBehaviour {

	private const float FADE_TIME = 0.5f;

	public tk2dSprite fadeSprite;

	private bool fadeFlg = false;

	public void StartFade( string sceneName ){
		if( fadeFlg ){
			return;
		}
		fadeFlg = true;
		StartCoroutine( FadeOut( sceneName ) );
	}

	private IEnumerator FadeOut( string sceneName ){
		float time = 0.0f;
		while( time < FADE_TIME ){
			time += Time.deltaTime;
			if( fadeSprite != null ){
				Color color = fadeSprite.color;
				color.a = Mathf.Clamp01( time / FADE_TIME );
				fadeSprite.color = color;
			}
			yield return null;
		}
		Application.LoadLevel( sceneName );
	}
}
