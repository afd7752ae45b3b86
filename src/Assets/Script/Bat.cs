/*
 * Bobs the object up and down. Start picks a random speed from 1 to 2 and a height from 0.1 to
 * 0.4, and FixedUpdate ping-pongs y between its start value and the start plus that height.
 */
using UnityEngine;

public class Bat : MonoBehaviour {

    private float time;
    private float y;
    private float defaultY;

	// Use this for initialization
	void Start () {
        defaultY = this.transform.localPosition.y;
        time = Random.Range(1f, 2f);
        y = Random.Range(0.1f, 0.4f);
	}

	void FixedUpdate () {
        this.transform.localPosition = new Vector3(
              this.transform.localPosition.x,
              defaultY + Mathf.PingPong(Time.time * time, y),
              this.transform.localPosition.z);
	}
}
