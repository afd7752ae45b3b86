using UnityEngine;

public class StarAction : MonoBehaviour {

    public bool RightRota;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {


        if (!RightRota)
        {
            // Degrees per frame times timeScale, so spin speed follows frame rate and pausing
            // stops it.
            this.transform.Rotate(0f, 0f, 1f * Time.timeScale);
        }

        else
        {
            this.transform.Rotate(0f, 0f, -1f * Time.timeScale);
        }



	}


}
