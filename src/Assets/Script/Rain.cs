/*
 * At start, moves this object from its MapParts parent to the player's centerAnchor, so it follows
 * the player and no longer goes with the segment.
 */
using UnityEngine;

public class Rain : MonoBehaviour {

    private GameObject PlayerObject;

	// Use this for initialization
	void Start () {
        PlayerObject = this.transform.parent.GetComponent<MapParts>().player.gameObject;

        this.transform.parent = PlayerObject.GetComponent<Player>().centerAnchor.transform;
	}
}
