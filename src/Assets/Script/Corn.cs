/*
 * Stays active only in the AREA_SAD area. It takes the player from its parent MapParts, detaches
 * from that parent, and destroys itself once it is 300 or more units from the player.
 */
using UnityEngine;

public class Corn : MonoBehaviour
{
	private const float PLAYER_DISTANCE = 300.0f;
	private GameObject PlayerOb;
	private bool flg = false;

	// Use this for initialization
	private void Start ()
	{
		if (PlayerPrefs.GetInt("SELECT_AREA")!=Define.AREA_SAD)
		{
			gameObject.SetActive(false);
		}

		PlayerOb = transform.parent.GetComponent<MapParts>().player.gameObject;
		gameObject.transform.parent = null;
	}
	
	// Update is called once per frame
	private void FixedUpdate ()
	{
		if (Vector3.Distance(gameObject.transform.position,PlayerOb.transform.position)>=PLAYER_DISTANCE)
		{
			Destroy(gameObject);
		}
	}
}
