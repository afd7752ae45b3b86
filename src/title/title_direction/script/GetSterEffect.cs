/*
 * Lets a particle effect emit for 30 physics steps, then stops emission and destroys the object
 * about 70 steps later. Start moves it under the scene object named EffectParent.
 */
using UnityEngine;

public class GetSterEffect : MonoBehaviour
{
	public ParticleSystem Effect;

	private const int STATE_START = 0;
	private const int STATE_STOP = 1;

	private int State;
	private int StateTime;

	public GameObject EffectParent;

	// Use this for initialization
	void Start ()
	{
		Effect = gameObject.GetComponent<ParticleSystem> ();
		EffectParent = GameObject.Find ("EffectParent");
		gameObject.transform.parent = EffectParent.transform;
	}

	// Update is called once per frame
	void FixedUpdate ()
	{
		if (State == STATE_START) {
			if (StateTime < 30) {
				StateTime ++;

			} else {
				Effect.Stop ();
				State = STATE_STOP;
			}
		}
		if (State == STATE_STOP) {
			// StateTime is not reset, so this counts on from 30 to 100.
			if (StateTime < 100) {
				StateTime ++;
			} else {
				//エフェクト消滅処理
				Destroy (gameObject);

			}
		}
	}
	}
