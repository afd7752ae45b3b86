/*
 * Deactivates the object in Start when the saved sky kind is one whose flag is off. A missing key
 * (-1) or any other value leaves it active. When a Sky is in the scene, its Awake stores the kind
 * before this Start runs.
 */
using UnityEngine;

public class TimeZoneObject : MonoBehaviour{

	private const int SKY_NOON = 0;		// 昼
	private const int SKY_EVENING = 1;		// 夕
	private const int SKY_NIGHT = 2;		// 夜

	[SerializeField]
	private bool noon;
	[SerializeField]
	private bool evening;
	[SerializeField]
	private bool night;

	//0が昼
	//1が夕
	//2が夜

	private void Start() {
		int skyKey = PlayerPrefs.GetInt( "SKY_KIND", -1 );

		if( skyKey == SKY_NOON && !noon ){
			gameObject.SetActive( false );
		}
		if( skyKey == SKY_EVENING && !evening ){
			gameObject.SetActive( false );
		}
		if( skyKey == SKY_NIGHT && !night ){
			gameObject.SetActive( false );
		}
	}
}
