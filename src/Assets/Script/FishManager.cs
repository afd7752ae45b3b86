/*
 * Spawns fish schools in the bonus area only. After a first wait of 3 to 4 seconds, it clones a
 * random schoolFish prefab at its own position under parent, gives the clone this manager, and
 * waits 0.7 to 3 seconds before the next one.
 */
using UnityEngine;

public class FishManager : MonoBehaviour {
	FishManager manager;
	public Player player;
	public GameObject parent;
	public SchoolFish[] schoolFish;
	float intervalTime;

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("SELECT_AREA",1)!=Define.AREA_BONUS){this.gameObject.SetActive(false);}
		intervalTime=Random.Range (3f,4f);
		manager=this.GetComponent<FishManager>();
	}

	
	// Update is called once per frame
	void FixedUpdate () {
		if(intervalTime > 0)
		{
			intervalTime-=Time.deltaTime;
			return;
		}
		SchoolFish _f=(SchoolFish)Instantiate(schoolFish[Random.Range(0,schoolFish.Length)]);
		// This parents the clone here and zeros its local position, then reparents it while
		// keeping its world position, and zeros z in parent space.
		_f.transform.parent=this.transform;
		_f.transform.localPosition=new Vector3(0,0,0);
		_f.transform.parent=parent.transform;
		_f.transform.localPosition=new Vector3(_f.transform.localPosition.x,_f.transform.localPosition.y,0);
		_f.manager=manager;

		intervalTime=Random.Range(0.7f,3f);
	}
}
