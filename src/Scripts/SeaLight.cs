/*
 * Keeps the object only in the bonus area and destroys it elsewhere. The sprite starts
 * transparent, then its alpha cycles 1 to 0 to 1 every ten seconds.
 */
using UnityEngine;

public class SeaLight : MonoBehaviour {

	public tk2dSprite light;
	private Color color;

	private float pingpongTime;

	private void Start(){
		color = light.color;
		color.a = 0;
		light.color = color;

		if( PlayerPrefs.GetInt( "SELECT_AREA" ) != Define.AREA_BONUS ){
			Destroy( base.gameObject );
		}
	}

	private void FixedUpdate(){
		pingpongTime += Time.deltaTime;
		color.a = 1.0f - Mathf.PingPong( (pingpongTime * 0.2f), 1f );
		light.color = color;
	}
}
