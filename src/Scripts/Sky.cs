/*
 * ChangeSky stores the scene's sky kind under SKY_KIND. It picks at random a kind that differs
 * from the previous one, except on forest stage 1, which is always day. Awake calls it so Start
 * reads the new value, and Start then sets every renderer in skyList to the matching sprite.
 */
using UnityEngine;
using System.Collections.Generic;

public class Sky : MonoBehaviour{
	private const int SKY_BLUE = 0;		// 昼
	private const int SKY_ORANGE = 1;		// 夕
	private const int SKY_BLACK = 2;		// 夜

	public SpriteRenderer[] skyList;

	public Sprite blue;
	public Sprite orange;
	public Sprite black;

	private void Awake(){
		ChangeSky();
	}

	private void Start(){
		int skyKind = PlayerPrefs.GetInt( "SKY_KIND", -1);
		switch( skyKind ){
			case SKY_BLUE:
				for( int i = 0 ; i < skyList.Length ; i++){
					skyList[i].sprite = blue;
				}
				break;

			case SKY_ORANGE:
				for( int i = 0 ; i < skyList.Length ; i++){
					skyList[i].sprite = orange;
				}
				break;

			case SKY_BLACK:
				for( int i = 0 ; i < skyList.Length ; i++){
					skyList[i].sprite = black;
				}
				break;
		}
	}

	public static void ChangeSky(){
		int nowSky = PlayerPrefs.GetInt( "SKY_KIND", -1);
		List<int> skyList = new List<int>(){SKY_BLUE,SKY_ORANGE,SKY_BLACK};
		if( nowSky != -1 ){
			skyList.Remove( nowSky );
		}

		int selectArea = PlayerPrefs.GetInt( "SELECT_AREA" );
		int selectStage = PlayerPrefs.GetInt( "SELECT_STAGE" );
		if( ( selectArea == Define.AREA_FOREST  && selectStage == Define.STAGE_1 ) ){
			nowSky = SKY_BLUE;
		}else{
			// For example, a previous kind of 1 leaves {0, 2}, and Random.Range(0, 2) picks index
			// 0 or 1.
			nowSky = skyList[Random.Range(0,skyList.Count )];
		}
		PlayerPrefs.SetInt( "SKY_KIND", nowSky );
	}
}
