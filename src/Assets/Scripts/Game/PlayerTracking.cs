/*
 * Moves this camera with the player at a fixed offset.
 */
using UnityEngine;

public class PlayerTracking : MonoBehaviour
{

	public Player player;		// プレイヤー
	public Vector3 Distance;	// 哨戒カメラとプレイヤーの距離
	private Vector3	Vec2Cal;	// 途中計算用
	public float Speed = 1.0f;	// カメラの移動バランス

	void Update ()
	{
		Vec2Cal.x = player.gameObject.transform.position.x + Distance.x;
		Vec2Cal.z = player.gameObject.transform.position.z + Distance.z;
		// Height closes Speed of the gap each frame, so 1 snaps and 0.1 eases in.
		Vec2Cal.y += (player.gameObject.transform.position.y + Distance.y - this.gameObject.transform.position.y) * Speed;
		this.gameObject.transform.position = Vec2Cal;
	}
}
