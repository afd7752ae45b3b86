/*
 * Swings the object back and forth by 40 degrees around z, one second each way, without end.
 */
using UnityEngine;

public class EndlessBoard : MonoBehaviour {

	// Use this for initialization
	void Start () {
        iTween.RotateAdd(this.gameObject, iTween.Hash(
                "z", -40
                , "time", 1.0f
                , "looptype", iTween.LoopType.pingPong
                , "easetype", iTween.EaseType.linear
            )
        );
	}
}
