/*
 * A background cloud used only in the forest, river and town areas. It moves with the camera at a
 * reduced rate so it scrolls as parallax, and it is destroyed once it falls 250 units behind its
 * manager. ChangeNormal and ChangeEx pick its sprite and scale. Clouds placed in the scene
 * (defaultFlg) find CloudManager themselves. Spawned clouds have manager set by CloudManager
 * before their Start runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class Cloud : MonoBehaviour {
	public tk2dSprite sprite;
	public CloudManager manager;
	float speed;
	float defaultY = 0;
	Vector3 CriteriaPosition;
	[SerializeField]
	bool defaultFlg;

	[SerializeField]
	int defaultNum;
	//デセラレーション
	private float Decele = 1.1f;

	// Use this for initialization
	void Start () {
		//エリアとスタートアニメションしかないステージには一切表示させない。
		int area = PlayerPrefs.GetInt("SELECT_AREA");
		if(area!=Define.AREA_FOREST&&area!=Define.AREA_RIVER&&area!=Define.AREA_TOWN){this.gameObject.SetActive(false);}
		if(defaultFlg)
		{
			if(GameObject.Find("CloudManager")!=null)
			{
				manager=GameObject.Find("CloudManager").GetComponent<CloudManager>();
			}
			ChangeNormal();
		}
		defaultY=this.transform.localPosition.y;
		// Only spawned clouds are raised, by a random 20 to 33 units.
		if(!defaultFlg){defaultY+=Random.Range(33f,20f);}
		speed=Random.Range(0.03f,0.13f);

		CriteriaPosition = Camera.main.transform.position;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		Vector3 _position = Camera.main.transform.position;
		// The camera's x movement since the last step, scaled down. For example, a 2.2-unit camera
		// move gives 2, so the cloud falls 0.2 units behind plus its own drift.
		float distanceX = (_position.x - CriteriaPosition.x) / Decele;
		
		gameObject.transform.localPosition = new Vector3(transform.localPosition.x + distanceX - speed,defaultY,transform.localPosition.z);
		
		float distance=manager.transform.position.x-this.transform.position.x;
		if(distance > 250f)
		{
			Destroy(this.gameObject);
		}
		// Saving the camera position here makes the next step measure only one step's movement.
		CriteriaPosition = Camera.main.transform.position;
	}
	public void ChangeNormal()
	{
		this.transform.localScale=Vector3.one*Random.Range(0.9f,1.3f);	
		var list = new List<string>();
		list.Add("cloud1");
		list.Add("cloud2");
		list.Add("cloud3");
		list.Add("cloud4");
		list.Add("cloud5");
		var less_cloud_list = new List<string>();
		less_cloud_list.Add("cloud4");
		less_cloud_list.Add("cloud5");	
		if(defaultFlg)
		{
			// Scene clouds with defaultNum 1 use only cloud4 or cloud5. With defaultNum 2 they use
			// cloud1 to cloud3 and store the index as BEFORE_CLOUD for later clouds.
			if(defaultNum==1)
			{
		    	var less_cloud = less_cloud_list[Random.Range(0, less_cloud_list.Count)];
				sprite.SetSprite(less_cloud);
			}else if(defaultNum==2)
			{
		    	var cloud = Random.Range(0,3);
				var cloud_name=list[cloud];
				PlayerPrefs.SetInt("BEFORE_CLOUD",cloud);
				sprite.SetSprite(cloud_name);
			}
		}else
		{
			//前回出した雲を削除して出す。
			list.Remove(list[PlayerPrefs.GetInt("BEFORE_CLOUD",0)]);
			var cloud=0;
			do{
		    	cloud = Random.Range(0, list.Count);
			}while(cloud==PlayerPrefs.GetInt("BEFORE_CLOUD",0));
			var cloud_name=list[cloud];
			PlayerPrefs.SetInt("BEFORE_CLOUD",cloud);
			sprite.SetSprite(cloud_name);			
		}
	}

	/// <summary>
	/// Picks one of four special cloud sprites at a random scale of 0.9 to 1.3.
	/// </summary>
	public void ChangeEx()
	{
		this.transform.localScale=Vector3.one*Random.Range(0.9f,1.3f);	
		var list = new List<string>();
		list.Add("cloud_ex1");
		list.Add("cloud_ex2");
		list.Add("cloud_ex3");
		list.Add("cloud_ex4");
		
	    var cloud = list[Random.Range(0, list.Count)];
		sprite.SetSprite(cloud);
	}

}
