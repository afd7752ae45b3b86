/*
 * Spawns a new cloud whenever this object has moved more than 40 to 60 units right of the last
 * cloud. beforeCloud must be set in the scene to start the chain. Each spawned clone gives up to a
 * 3% chance of a special cloud, and after one appears the next five spawns are ordinary.
 */
using UnityEngine;

public class CloudManager : MonoBehaviour {
	CloudManager manager;
	public Player player;
	public GameObject parent;
	public Cloud[] cloud;
	[SerializeField]Cloud beforeCloud;
	float nextRange;
	int exCloudCount;

	// Use this for initialization
	void Start () {
		//エリアとスタートアニメションしかないステージには一切表示させない。
		int area = PlayerPrefs.GetInt("SELECT_AREA");
		if(area!=Define.AREA_FOREST&&area!=Define.AREA_RIVER&&area!=Define.AREA_TOWN){this.gameObject.SetActive(false);}
		nextRange=Random.Range(40f,60f);
		manager=this.GetComponent<CloudManager>();
	}

	
	// Update is called once per frame
	void FixedUpdate () {
		// The distance is measured from the most recent cloud, so spawning follows movement and
		// not time.
		float distance=this.transform.position.x - beforeCloud.transform.position.x;
		if(distance > nextRange)
		{
			beforeCloud=(Cloud)Instantiate(cloud[Random.Range(0,cloud.Length)]);
			// Uses the same reparenting sequence as the other spawners: the cloud appears at this
			// object's position, now under parent, with z set to 0.
			beforeCloud.transform.parent=this.transform;
			beforeCloud.transform.localPosition=new Vector3(0,0,0);
			beforeCloud.transform.parent=parent.transform;
			beforeCloud.transform.localPosition=new Vector3(beforeCloud.transform.localPosition.x,beforeCloud.transform.localPosition.y,0);
			beforeCloud.manager=manager;
			var random=Random.Range(0,100);
			// Random.Range(0,100) gives 0 to 99, so a value below 3 happens 3 in 100 times. After
			// a special cloud, exCloudCount 5 forces the next five clouds to be ordinary.
			if(exCloudCount<=0)
			{
				if(random<3)
				{
					beforeCloud.ChangeEx();
					exCloudCount =5;	
				}else
				{
					beforeCloud.ChangeNormal();
				}
			}else
			{
				beforeCloud.ChangeNormal();
				exCloudCount--;
			}
			nextRange =Random.Range(40f,60f);
		}
	}
}
