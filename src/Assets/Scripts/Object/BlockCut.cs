using UnityEngine;

/// <summary>
/// 理科ブロック用切り抜きクラス
/// </summary>
public class BlockCut : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
