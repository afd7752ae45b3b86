/*
 * Destroys its GameObject Delay seconds after Start, counted in scaled time, so a pause stops the
 * countdown.
 */
using System.Collections;
using UnityEngine;

public class EffectDelete : MonoBehaviour
{
    public float Delay;
    private void Start()
    {
        StartCoroutine("End");
    }

    private IEnumerator End()
    {
        yield return new WaitForSeconds(Delay);
        Destroy(gameObject);
    }
}
