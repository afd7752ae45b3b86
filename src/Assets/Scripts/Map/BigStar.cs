/*
 * Star pickup: touching the player calls a point method on Player, spawns a particle prefab and
 * destroys the star. A magnet-area trigger makes FixedUpdate pull the star along a Bezier curve
 * toward that area. OnTriggerEnter fills the state that FixedUpdate uses (target, curve, t), and
 * OnTriggerExit clears the flag so the star stops where it is. Entering a glass area once doubles
 * its scale and switches it to StartPointInvoke200 and the glass particle.
 */
using UnityEngine;


public class BigStar : MonoBehaviour {
	public GetSterEffect get_star_effect;
	public MoveStarParticle move_star_particle;
	public MoveStarParticle move_star_particle_glass;

	//磁石用
	private GameObject player_magnet_area;
	private bool MagnetFlg;
	
	//ビジェ曲線
	private Bezier myBezier;
	/// <summary>
	/// Advanced by 0.02 per physics step, so it reaches 1 after 50 steps and stays clamped there.
	/// </summary>
	private float t;
	
	public bool GlassFlg;
	
	void FixedUpdate()
	{
		if(MagnetFlg)
		{
			
			myBezier.p3 =  player_magnet_area.transform.position;
			Vector3 position = myBezier.GetPointAtTime(t);
			transform.position = position;
			t +=  0.02f;
			if(t >= 1.0f)
			{
				t = 1.0f;
			}
		}
	}
	void OnTriggerEnter(Collider collider) {
		if(collider.gameObject.tag == "Player")
		{
			Player PlayerObject = collider.GetComponent<Player>();
			if(!GlassFlg) {
				PlayerObject.StartPointInvoke100();
				Instantiate(move_star_particle,this.gameObject.transform.position,move_star_particle.transform.rotation);//エフェクト
			} else {
				PlayerObject.StartPointInvoke200();
				Instantiate(move_star_particle_glass,this.gameObject.transform.position,move_star_particle_glass.transform.rotation);//エフェクト
			}
			Destroy(this.gameObject);
		}
		if (collider.gameObject.tag == "PlayerMagnetArea") {
			if (!MagnetFlg) {
				MagnetFlg = true;
				player_magnet_area = collider.gameObject;
				t = 0.0f;
				myBezier = new Bezier (this.gameObject.transform.position, Vector2.zero, Vector2.zero, player_magnet_area.transform.position);
			}
		}
		if (collider.gameObject.tag == "GlassArea") {
			if(!GlassFlg) {
				GlassFlg = true;
				transform.localScale *= 2;
			}
		}
	}
	
	void OnTriggerExit(Collider collider) 
	{
		if(collider.gameObject.tag == "PlayerMagnetArea")
		{
			MagnetFlg = false;
		}
	}
}
