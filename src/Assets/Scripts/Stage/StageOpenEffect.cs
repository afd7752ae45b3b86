/*
 * Plays every particle system in the list for 1 s, stops them, then destroys the object 2 s later,
 * so the emitted particles can finish before removal.
 */
using System.Collections;
using UnityEngine;

public class StageOpenEffect : MonoBehaviour
{
	[SerializeField]
	public ParticleSystem[] particleList;

	private void Start()
	{
		StartCoroutine("Fase1");
	}

	private IEnumerator Fase1()
	{
		for(int i = 0; i < this.particleList.Length; ++i)
		{
			this.particleList[i].Play();
		}
		yield return new WaitForSeconds(1f);

		for(int i = 0; i < this.particleList.Length; ++i)
		{
			this.particleList[i].Stop();
		}

		yield return new WaitForSeconds(2f);
		Destroy(gameObject);
	}
}
