/*
 * Plays or stops the assigned particle system on request, calling Play or Stop only when its
 * current state differs.
 */
using UnityEngine;

public class Smoke : MonoBehaviour
{
	public ParticleSystem particle;

	public void StartParticle (bool flg)
	{
		if (flg) {
			if (!particle.isPlaying) {
				particle.Play ();
			}
		} else {
			if (!particle.isStopped) {
				particle.Stop ();
			}
		}
	}

}
