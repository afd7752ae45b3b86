using UnityEngine;

public class FPS : MonoBehaviour
{

	public TextMesh fps;

	int frameCount;

	float nextTime;

	// Use this for initialization
	void Start ()
	{
		if ( !Define.DebugFlg )
		{
			Destroy ( gameObject );
		}
	
		nextTime = Time.time + 1.0f;
	}

	// Update is called once per frame
	void Update ()
	{
		frameCount++;

		if (Time.time >= nextTime) {

			fps.text = "FPS:" + frameCount;
			frameCount = 0;
			// Adding 1 instead of reading Time.time again keeps each counting window one second
			// long.
			nextTime += 1.0f;
		}
	}
}
