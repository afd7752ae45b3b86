/*
 * Moves this sprite right by 0.2 units each physics step until a Player-tagged object enters its
 * trigger. After that it moves 4.3 units a step, and its particle effect returns from a parking
 * spot 10000 units up in local space. If another Airplane-tagged object touches it while it is
 * still slow, it fades by 0.1 alpha per step and destroys itself once alpha is 0, about ten steps
 * from full.
 */
using UnityEngine;

public class Airplane : MonoBehaviour {
	private const int STATE_STOP = 0;
	private const int STATE_MOVE = 1;
	
	private Vector3 Move;
	private int State;
	public ParticleSystem particleOb;
	private Vector3 ParticleStPos;
	private Vector3 ParticleDirPos;

	// プレイヤー衝突用フラグ
	private bool airplaneFlg;

	tk2dSprite	sprite;

	// Use this for initialization
	void Start () {
		sprite = gameObject.GetComponent<tk2dSprite>();
		
		Move.x = 500.0f;
		
		Move.y = Move.z = 0.0f;
		State = STATE_STOP;
		
		ParticleStPos = particleOb.transform.localPosition;
		
		ParticleDirPos.x = ParticleDirPos.z = 0.0f;
		ParticleDirPos.y = 10000.0f;
		particleOb.transform.localPosition = ParticleDirPos;
	}

	// Update is called once per frame
	void FixedUpdate () {
		if ( airplaneFlg ) {
			Color color = sprite.color;
			if (color.a <= 0) Destroy(gameObject);
			color.a -= 0.1f;
			sprite.color = color;
		}
		else {
		
			switch(State) {
			case STATE_STOP:
				Move.x = 0.2f;
				transform.position += Move;
				break;
				
			case STATE_MOVE:
				Move.x = 4.3f;
				transform.position += Move;
				break;
			}
		}
	}
	
	void	OnTriggerEnter( Collider collider ) {
		if(collider.gameObject.tag=="Player") {
			State =STATE_MOVE;
			particleOb.transform.localPosition = ParticleStPos;
		}
		if ( collider.gameObject.tag == "Airplane" && State == STATE_STOP ){
			airplaneFlg = true;
		}
	}
}
