using UnityEngine;

public class WaterFloor_Albelio : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
        int selectarea = PlayerPrefs.GetInt("SELECT_AREA", 0);

        // In the bonus area the floor is moved to local z 1.
        if (selectarea == Define.AREA_BONUS)
        {
            gameObject.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 1);
        }

        Debug.Log("このステージのarea:" + selectarea);
    }
	
	// Update is called once per frame
	void Update ()
	{
	}
}
