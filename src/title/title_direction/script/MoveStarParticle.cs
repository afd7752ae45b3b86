/*
 * Flies a star particle from its spawn point to the scene object named StarPosition along a Bezier
 * curve with random control points, reaching the end after 50 physics steps. It then stops
 * emitting and destroys itself after life_time seconds. Num selects the material loaded from
 * Resources as Effect/Star followed by Num.
 */
using UnityEngine;

public class MoveStarParticle : MonoBehaviour
{
	//ビジェ曲線
	private Bezier myBezier;
	private float t;

	//星戻り位置
	private GameObject StarPosition;

	private float life_time = 1.5f;
	public string Num;

	public ParticleSystem particle;

	// Use this for initialization
	void Start ()
	{
		StarPosition = GameObject.Find ("StarPosition");
		this.gameObject.transform.parent = StarPosition.transform;
		myBezier = new Bezier (gameObject.transform.position, Random.insideUnitCircle * 10f, Random.insideUnitCircle * 30f,
			StarPosition.transform.position);
		Material material = Resources.Load<Material> ("Effect/Star" + Num);
		particle.renderer.renderer.material = material;
	}

	void FixedUpdate ()
	{	
		myBezier.p3 = StarPosition.transform.position;
		Vector3 position = myBezier.GetPointAtTime (t);
		transform.position = position;
		t += 0.02f;
		if (t >= 1.0f) {
			t = 1.0f;
			if (life_time > 0f) {
				if (!particle.isStopped) {
					particle.Stop();
				}
				life_time -= Time.deltaTime;
			} else {
				Destroy (gameObject);
			}
		}
	}
}
