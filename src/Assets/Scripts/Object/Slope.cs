using UnityEngine;

/// <summary>
/// スロープクラス
/// </summary>
public class Slope : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
