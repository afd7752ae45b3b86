/*
 * Moves the object left at 7 units per second while its vertical velocity follows a sine of
 * amplitude 3, whose phase advances angleAdd degrees per second.
 */
using UnityEngine;

public class MarutaObj : MonoBehaviour {
	
	private float angle;
	private float speed;
	
	[SerializeField] private float angleAdd = 199;
	// Use this for initialization
	void Start () {
		angle = 0;
		speed =  7;	
	}
	
	void Update () {
		Vector3 vec = Vector3.zero;
		
		vec.x = -speed;
		
		vec.y = Mathf.Sin(angle * Mathf.Deg2Rad)*3.0f;
		
		transform.position += vec*Time.deltaTime;
		
		angle += angleAdd*Time.deltaTime;
	}
}
