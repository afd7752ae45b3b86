/*
 * Builds the stage map at start. It reads the selected area from PlayerPrefs and instantiates the
 * matching Map prefab as a child placed at this object's origin. Areas 4 and 7 also swap the
 * Map_Back sprite.
 */
using UnityEngine;

public class BackGroundScroll : MonoBehaviour {

    public SpriteRenderer Map_Back;
    public Sprite Map4_Sprite;
    public Sprite Map7_Sprite;
    private const string MAP_4_BACK_NAME = "backGround_map4";
    private const string MAP_7_BACK_NAME = "backGround_map7";

    public GameObject Map1;
    public GameObject Map2;
    public GameObject Map3;
    public GameObject Map4;
    public GameObject Map5;
    public GameObject Map6;
    public GameObject Map7;
    public GameObject Map8;
    public GameObject Map9;

	// Use this for initialization
	void Start () {

        GameObject ins = null;
        // The area defaults to 1 when no value is stored; only 1 to 9 choose a prefab, and the
        // reparenting below needs one of them.
        switch (PlayerPrefs.GetInt("SELECT_AREA", 1)) {
            case 1:
                ins = (GameObject)Instantiate(Map1,new Vector3(),new Quaternion());
                break;
            case 2:
                ins = (GameObject)Instantiate(Map2, new Vector3(), new Quaternion());
                break;
            case 3:
                ins = (GameObject)Instantiate(Map3, new Vector3(), new Quaternion());
                break;
            case 4:
                ins = (GameObject)Instantiate(Map4, new Vector3(), new Quaternion());
                Map_Back.sprite = Map4_Sprite;
                break;
            case 5:
                ins = (GameObject)Instantiate(Map5, new Vector3(), new Quaternion());
                break;
            case 6:
                ins = (GameObject)Instantiate(Map6, new Vector3(), new Quaternion());
                break;
            case 7:
                ins = (GameObject)Instantiate(Map7, new Vector3(), new Quaternion());
                Map_Back.sprite = Map7_Sprite;
                break;
            case 8:
                ins = (GameObject)Instantiate(Map8, new Vector3(), new Quaternion());
                break;
            case 9:
                ins = (GameObject)Instantiate(Map9, new Vector3(), new Quaternion());
                break;
        }

        // Setting the parent first and then zeroing localPosition puts the map exactly on this
        // object, whatever world position it was spawned at.
        ins.transform.parent = this.transform;
        ins.transform.localPosition = Vector3.zero;
	}
}
