using UnityEngine;

public class DarkAreaSet : MonoBehaviour {

    public GameObject DarkAreaOb;

	// Use this for initialization
	void Start () {
        // This only has a visible effect if DarkAreaOb starts inactive. The field must be
        // assigned.
        DarkAreaOb.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
