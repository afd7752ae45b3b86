using UnityEngine;

public class BackEnemyMove : MonoBehaviour
{
	private float defaultY;
	private float Rad;
    // Use this for initialization
    void Start()
    {
		defaultY = this.transform.localPosition.y;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
		// Bobs within 10 units of its starting local y; Rad gains 5 per second, so one cycle takes
		// about 1.26 seconds.
		Rad += 5.0f*Time.deltaTime;
		gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x,defaultY+Mathf.Sin(Rad)*10.0f,gameObject.transform.localPosition.z);
    }
}
