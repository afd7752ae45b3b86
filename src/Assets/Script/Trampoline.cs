/*
 * A Player-tagged collider whose name lacks Smoke gets Trampoline at the pad's z angle plus 90.
 */
using UnityEngine;

public class Trampoline : MonoBehaviour
{
	void OnTriggerEnter(Collider col) {
		Debug.Log("当たったーーーーー");
		if(col.tag != "Player")
			return;
		if(col.name.Contains("Smoke"))
			return;
		col.gameObject.GetComponent<Player>().Trampoline(transform.eulerAngles.z+90.0f,false);
	}
}
