/*
 * Hidden when it starts; Pop(true) shows the object again and Pop(false) hides it.
 */
using UnityEngine;

public class CannonInfo : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		Pop (false);
	}
	
	public void Pop (bool flg)
	{
		if (flg) {
			gameObject.SetActive (true);
		} else {
			gameObject.SetActive (false);
		}
	}
}
