using UnityEngine;

/// <summary>
/// パラシュートクラス
/// </summary>
public class Parachute : MonoBehaviour {

}
