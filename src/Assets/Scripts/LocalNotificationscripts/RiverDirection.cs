/*
 * Scrolls the river strips left and bobs the whole river up and down. Each strip jumps back to x 0
 * once it passes -WIDTH. The vertical motion rises slowly to RIVER_Y_MAX, falls twice as fast to
 * RIVER_Y_MIN, then picks a new peak.
 */
using UnityEngine;

public class RiverDirection : MonoBehaviour
{
	private bool riverFlg = false;

	[SerializeField]
	private GameObject[] mRiverObj;
	
	private Vector3 vec;

	private readonly float WIDTH = 266.733f;
	private readonly float RIVER_Y_MIN = 13f;
	private float RIVER_Y_MAX = 14.45759f;
	private readonly float RIVER_Y_MIN_COUNT = 0.1f;
	private readonly float RIVER_Y_MAX_COUNT = 0.05f;
	private readonly string EIVER_NAME = "river";
	private readonly float VEC_X = -0.7f;

	private void Start ()
	{
		this.vec = new Vector3(this.VEC_X, 0f, 0f);
		this.riverFlg = true;
	}

	private void FixedUpdate ()
	{
        for (int i = 0; i < mRiverObj.Length; i++)
        {
            // The wrap check runs before the move. A strip starting at 0 moves -0.7 per step and
            // takes about 382 fixed steps to pass -266.733 and be reset.
            if(mRiverObj[i].transform.localPosition.x <= -WIDTH)
            {
                mRiverObj[i].transform.localPosition = Vector3.zero;
            }
            vec = mRiverObj[i].transform.localPosition;
            vec.x += VEC_X;
            mRiverObj[i].transform.localPosition = vec;
        }

		Vector3 riverPos = transform.position;
		if(riverFlg)
		{
			riverPos.y += RIVER_Y_MAX_COUNT;
			transform.position = riverPos;
			if(riverPos.y >= RIVER_Y_MAX)
			{
				riverFlg = false;
			}
		}
		else
		{
			riverPos.y -= RIVER_Y_MIN_COUNT;
			transform.position = riverPos;
			if(riverPos.y <= RIVER_Y_MIN)
			{
                // Each trough picks a new random peak between 14 and 15, so the height of the
                // swell changes each cycle.
                RIVER_Y_MAX = Random.Range(14f, 15f);
				riverFlg = true;
			}
		}
	}
}
