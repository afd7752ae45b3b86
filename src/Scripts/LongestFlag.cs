/*
 * Places the object at the stored longest record's x, or -100 when none is saved, then hides it.
 */
using UnityEngine;

public class LongestFlag : MonoBehaviour{
    private void Start(){
        base.gameObject.transform.position =
            new Vector3(PlayerPrefs.GetFloat("DEFINE_LONGEST_RECORD", -100), base.gameObject.transform.position.y, base.gameObject.transform.position.z);
        base.gameObject.SetActive(false);
    }
}
