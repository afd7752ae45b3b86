using UnityEngine;

public class GoalAction : MonoBehaviour
{
	[SerializeField]
	private float SPEED = 30f;
	private Vector3 Startpos;
	private float Angle;
	// Use this for initialization
	void Start ()
	{
		Startpos = this.transform.position;
	}
	
	// Update is called once per frame
	void Update ()
	{
        // Bobs within 1 unit of the start only once GoalClear is 1; SPEED is in radians per
        // second.
        if (PlayerPrefs.GetInt("GoalClear") == 1)
        {
			Angle += SPEED * Time.deltaTime;
			this.transform.position = Startpos + new Vector3(0, Mathf.Sin(Angle), 0);
        }
    }
}
