using UnityEngine;

public class CannonGauge : MonoBehaviour {
	//	ターゲット
	public CannonBt		cannon_bt;
	public GameObject[] gauge_list;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		for( int i=0; i<gauge_list.Length; i++ ) {
			// Power up to 5 lights one segment and each further 5 adds one, e.g. 12 gives (11)/5+1
			// = 3; power 0 still lights one.
			if( i >= (int)(cannon_bt.GetPower()-1)/5 + 1 ) {
				gauge_list[i].SetActive(false);
			}else {
				gauge_list[i].SetActive(true);
			}
		}
	}
}
