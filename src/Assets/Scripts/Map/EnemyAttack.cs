/*
 * Enemy that repeatedly spawns the magic prefab as a sibling under its own parent while it is less
 * than 90 units ahead of the player on x. The interval between attacks is fixed, or re-rolled
 * between min and max when intaervalRandomFlg is set. Attacking ends for good once the player
 * reaches the enemy's x or the player's state is STATE_RESULT, because nothing sets attackFlg back
 * to true.
 */
using UnityEngine;

public class EnemyAttack : MonoBehaviour {


	public GameObject magic;			//魔法
	[SerializeField] private GameObject PlayerOb;	//プレイヤー
	private Player player;
	
	private bool attackFlg;				//攻撃フラグ
	
	private float attackTime; 			//攻撃までの時間
	
	//ランダム対応
	[SerializeField] private bool intaervalRandomFlg;
	[SerializeField] private float attackIntervalTime = 2.0f;
	[SerializeField] private float min = 0.5f;
	[SerializeField] private float max = 3.0f;

	// Use this for initialization
	void Start () {
		attackFlg = true;
		//プレイヤーの取得
		PlayerOb = this.transform.parent.GetComponent<MapParts>().player.gameObject;
		player = PlayerOb.GetComponent<Player>();
		if(intaervalRandomFlg)
		{
			attackIntervalTime = Random.Range(min,max);
		}
		// Starting the timer full makes the first attack fire on the first frame the player is in
		// range.
		attackTime = attackIntervalTime;
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.position.x <= PlayerOb.transform.position.x
		|| player.PlayerState == Player.STATE_RESULT)
		{
			attackFlg = false;
		}
		
		if(attackFlg)
		{
			//プレイヤーが範囲内にいた場合
			if(transform.position.x < PlayerOb.transform.position.x+90)
			{
				//攻撃時間になるまで足していく
				if(attackTime < attackIntervalTime)
				{
					attackTime = attackTime + Time.deltaTime;
				}
				else //攻撃
				{
					attackTime = 0f;
					//攻撃感覚をランダムに
					if(intaervalRandomFlg)
					{
						attackIntervalTime = Random.Range(min,max);
					}
					//魔法生成
					GameObject obj = Instantiate(magic,transform.position,Quaternion.identity) as GameObject; //生成
					obj.transform.parent = this.transform.parent.transform;
				}
			}
		}
	}
}
