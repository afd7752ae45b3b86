/*
 * Spawns a random prefab from Enemy every 2 to 5 seconds, after a first wait of 3 to 4 seconds,
 * and places it under parent.
 */
using UnityEngine;
using System.Collections.Generic;

public class BackEnemyManager : MonoBehaviour {
	public GameObject parent;
	public List<GameObject> Enemy = new List<GameObject>();
	private float intervalTime;
	// Use this for initialization
	void Start () {
		intervalTime = Random.Range(3f,4f);
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if (intervalTime>0)
		{
			intervalTime -= Time.deltaTime;
		}
		else
		{
			// The integer Random.Range excludes its upper bound, so any index of Enemy can be
			// picked; an empty list throws.
			GameObject ob = (GameObject)Instantiate(Enemy[Random.Range(0,Enemy.Count)],new Vector3(),new Quaternion());
            ob.transform.parent = gameObject.transform;
			ob.transform.localPosition = new Vector3(0,0,0);
        	// Parenting here first lets the zero local position put the enemy on this spawner.
        	// Reassigning parent keeps that world position, and then only local z is reset to 0.
        	ob.transform.parent = parent.transform;
		
        	ob.transform.localPosition = new Vector3(ob.transform.localPosition.x, ob.transform.localPosition.y, 0);
        	intervalTime = Random.Range(2f,5f);
		}
	}
}
