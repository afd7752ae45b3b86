/*
 * At start, finds the Player through the parent MapParts, sets its LoopSmallFlg and calls
 * PlayerSmallApply, so this object needs a MapParts parent.
 */
using UnityEngine;

public class CharacterSmall : MonoBehaviour {

	// Use this for initialization
	void Start () {
        this.transform.parent.GetComponent<MapParts>().player.gameObject.GetComponent<Player>().LoopSmallFlg = true;
        this.transform.parent.GetComponent<MapParts>().player.gameObject.GetComponent<Player>().PlayerSmallApply();
	}
}
