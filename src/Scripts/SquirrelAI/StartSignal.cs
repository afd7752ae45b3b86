/*
 * Pop runs two timed coroutines together. Fase1 shows the start animation after 1 s. At 3.2 s it
 * starts the player and rival and hides the ad banner. At 4.0 s it begins the fade and, on forest
 * stage 1, shows the tutorial text. Sound plays three count beeps 0.9 s apart and a final one at
 * 3.6 s, then destroys the object at 4.6 s.
 */
using UnityEngine;
using System.Collections;

public class StartSignal : MonoBehaviour {

	public tk2dSpriteAnimator numberSprite;
	public Player player;
	public Rival rival;

	private bool alphaFlg;
	private Color color;
	private float scale = 1.0f;


	private void Start(){
		color = numberSprite.Sprite.color;
		numberSprite.gameObject.SetActive(false);
		AdManager.Instance.ShowiMobileBanner( true, AdManager.BANNER_POS.CENTER );
	}

	private void FixedUpdate(){
		// Each tick lowers alpha by 0.05 and grows scale by 0.05, so from full alpha the fade ends
		// after about 21 ticks, one step below zero.
		if( alphaFlg && color.a >= 0 ){
			color.a -= 0.05f;
			scale += 0.05f;
			numberSprite.Sprite.color = color;

			numberSprite.transform.localScale = new Vector3( scale, scale, 1.0f );
		}
	}

	public void Pop(){
		StartCoroutine( "Fase1" );
		StartCoroutine( "Sound" );
	}

	private IEnumerator Fase1(){
		
		yield return new WaitForSeconds( 1.0f );

		numberSprite.gameObject.SetActive(true);
		if( Define.IsEnglishLanguage() ){
			numberSprite.Play( "start_english" );
		}else{
			numberSprite.Play( "start" );
		}
		yield return new WaitForSeconds( 2.2f );
		AdManager.Instance.ShowiMobileBanner( false, AdManager.BANNER_POS.CENTER );
		player.PlayerStart();
		rival.PlayerStart();

		yield return new WaitForSeconds( 0.8f );
		alphaFlg = true;

		int area = PlayerPrefs.GetInt ("SELECT_AREA");
		int stage = PlayerPrefs.GetInt ("SELECT_STAGE");
		if( area == Define.AREA_FOREST && stage == Define.STAGE_1 ) {
			player.tutorial.tutorialText.gameObject.SetActive(true);
			player.tutorial.tutorialText.Show();
		}
	}

	private IEnumerator Sound(){
		
		yield return new WaitForSeconds( 0.9f );
		
		AudioManager.Instance.SePlay(AudioManager.SE_INDEX.START_COUNT );
		
		yield return new WaitForSeconds( 0.9f );
		
		AudioManager.Instance.SePlay(AudioManager.SE_INDEX.START_COUNT );

		yield return new WaitForSeconds( 0.9f );
		
		AudioManager.Instance.SePlay(AudioManager.SE_INDEX.START_COUNT );

		yield return new WaitForSeconds( 0.9f );
		
		AudioManager.Instance.SePlay(AudioManager.SE_INDEX.START_COUNT_END );
		
		yield return new WaitForSeconds( 1.0f );

		Destroy( gameObject);

	}
}
