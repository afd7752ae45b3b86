/*
 * Adds no behavior: Start and Update are both empty.
 */
using UnityEngine;

public class DebugManager : MonoBehaviour
{

	void Start ()
	{
	
	}

	void Update ()
	{

	}
}
