/*
 * A trigger that applies Move to any Rival-tagged object entering it. It either replaces the
 * rival's velocity or adds Move as an instant velocity change.
 */
using UnityEngine;

public class RivalAction : MonoBehaviour {

	public Vector2 Move;
	public bool ResetVelocity;
	int count;

	void OnTriggerEnter(Collider collider)
	{
		if(collider.gameObject.tag == "Rival")
		{
			Rival boss = collider.GetComponent<Rival>();
			if(ResetVelocity)
			{
				// Move is a Vector2, so the z part of the velocity becomes 0.
				boss.PlayerMoveRe(Move);
			}
			else
			{
				boss.PlayerMove(Move, ForceMode.VelocityChange);
			}
		}
	}

}
