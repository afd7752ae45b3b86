/*
 * Spawns bats in the cave area only. After a first wait of 3 to 4 seconds, each fixed step counts
 * the timer down. When it runs out, the manager clones a random entry of bats at its own position
 * under parent, gives the clone this manager, and waits 2 to 5 seconds again.
 */
using UnityEngine;

public class BatManager : MonoBehaviour {
	BatManager manager;
	public Player player;
	public GameObject parent;
	public Bats[] bats;
	float intervalTime;

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("SELECT_AREA",1)!=Define.AREA_CAVE){this.gameObject.SetActive(false);}
		intervalTime=Random.Range (3f,4f);
		manager=this.GetComponent<BatManager>();
	}

	
	// Update is called once per frame
	void FixedUpdate () {
		if(intervalTime > 0)
		{
			intervalTime-=Time.deltaTime;
			return;
		}
		Bats _f=(Bats)Instantiate(bats[Random.Range(0,bats.Length)]);
		// Parenting the clone here and zeroing its local position puts it at the spawner's world
		// position. Reparenting keeps that world position, and z is then zeroed in parent space.
		_f.transform.parent=this.transform;
		_f.transform.localPosition=new Vector3(0,0,0);
		_f.transform.parent=parent.transform;
		_f.transform.localPosition=new Vector3(_f.transform.localPosition.x,_f.transform.localPosition.y,0);
		_f.manager=manager;

		intervalTime=Random.Range(2f,5f);
	}
}
