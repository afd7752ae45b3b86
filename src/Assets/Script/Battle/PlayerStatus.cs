/// <summary>
/// プレイヤーの状態(Player.STATE_START/STATE_NORMAL/STATE_RESULTと同じ値)
/// </summary>
public enum PlayerStatus {
	START = 0,
	NORMAL = 1,
	DEAD = 2,
}
