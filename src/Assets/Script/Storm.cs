using UnityEngine;

public class Storm : MonoBehaviour
{
	const float moveSpeed = 0.5f;

	// Update is called once per frame
	void Update ()
	{
		// Moves left 0.5 units per frame, so its speed depends on frame rate.
		transform.position -= new Vector3(moveSpeed,0.0f,0.0f);
	}
}
