/*
 * Plays every departure and arrival particle system together and stops them all one second later,
 * giving a fixed-length warp effect. SelectWorld moves fromTeleport and toTeleport into place
 * right after starting it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SelectTeleport : MonoBehaviour {

    public ParticleSystem[] from_particle_list;
    public ParticleSystem[] to_particle_list;

    public GameObject fromTeleport;
    public GameObject toTeleport;

    // Use this for initialization
    void Start () {
		
	}

    //転送時のエフェクトスタート
    public void EffectStart()
    {
        // The coroutine is started by its method name, so renaming it breaks this call without a
        // compile error.
        StartCoroutine("EffectStartEnumerator");
    }

    IEnumerator EffectStartEnumerator()
    {
        for (int i = 0; i < from_particle_list.Length; i++)
        {
            from_particle_list[i].Play();
        }

        for (int i = 0; i < to_particle_list.Length; i++)
        {
            to_particle_list[i].Play();
        }

        yield return new WaitForSeconds(1.0f);

        for (int i = 0; i < from_particle_list.Length; i++)
        {
            from_particle_list[i].Stop();
        }

        for (int i = 0; i < to_particle_list.Length; i++)
        {
            to_particle_list[i].Stop();
        }
    }

}
