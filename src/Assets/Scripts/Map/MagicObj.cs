/*
 * Projectile spawned under a MapParts parent that homes on the player for trackingTime seconds and
 * then keeps flying straight along its last direction at SPEED. On hitting the player it applies
 * an impulse along that direction and destroys itself. On hitting a line it stops homing, stops
 * its attached particle and disables its collider, but keeps moving.
 */
using UnityEngine;

public class MagicObj : MonoBehaviour {
	[SerializeField] private GameObject PlayerOb;
	private const float SPEED = 50.0f;
	private float trackingTime;				  //プレイヤーを追尾する時間
	private Vector3 vec;					  //移動方向
	private bool hitFlg;
	[SerializeField] private GameObject attackEffect;
	[SerializeField] private GameObject aroundEffect;
	[SerializeField] private float knockBackPower; //どれずらいの強さのノックバック
	
	private GameObject attackParticle;
	// Use this for initialization
	void Start () {
		// 50 / 25 gives 2 seconds of homing.
		trackingTime = SPEED/25;
		hitFlg = false;
		PlayerOb = this.transform.parent.GetComponent<MapParts>().player.gameObject;
		vec = Vector3.zero;
		attackParticle = Instantiate(attackEffect,transform.position,Quaternion.identity) as GameObject;
		attackParticle.transform.parent = transform;
		
		GameObject aroundObject = Instantiate(aroundEffect,transform.position,Quaternion.identity) as GameObject;
		aroundObject.transform.parent = attackParticle.transform;
	}
	
	void Update () {
		if(trackingTime > 0 && !hitFlg)
		{
			trackingTime -= Time.deltaTime;
			vec= PlayerOb.transform.position - transform.position;
			// Normalizing keeps the speed at SPEED units per second whatever the distance.
			vec = vec.normalized;
		}
		transform.position += vec*Time.deltaTime*SPEED;
	}
	
	void OnTriggerEnter(Collider collider)
	{
		if(collider.tag == "Player")
		{
			hitFlg = true;
			Debug.Log("プレイヤーに攻撃ヒット");
			collider.rigidbody.AddForce(vec*knockBackPower, ForceMode.Impulse);
			Destroy(gameObject);
		}
		if(collider.tag == "Line")
		{
			hitFlg = true;
			Debug.Log("線にヒット");
			attackParticle.transform.GetComponent<ParticleSystem>().Stop();
			GetComponent<SphereCollider>().enabled = false;
		}
	}
}
