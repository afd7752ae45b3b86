using UnityEngine;

/// <summary>
/// Its Update body is empty, so this component has no effect.
/// </summary>
public class TutoArrowMove : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	
	}
}
