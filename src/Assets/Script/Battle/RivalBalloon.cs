/*
 * Shows the distance to the rival only on stage 8, outside the endless and bonus areas. Each frame
 * it converts the x gap to metres and picks the front frame, the back frame, or neither.
 */
using UnityEngine;

public class RivalBalloon : MonoBehaviour
{
	#region	//Inspector

	public GameObject	backFrame;
	
	public GameObject	frontFrame;

	public TextMesh		backDistanceText;
	
	public TextMesh		frontDistanceText;
	
	public Player player;
	
	public Rival rival;

	public float		distance;

	#endregion	//Inspector

	#region	//MonoBehaviour

	void Start ()
	{
		if(PlayerPrefs.GetInt("SELECT_STAGE",1)!=Define.STAGE_8)
		{
			this.gameObject.SetActive(false);
		}else
		{
			// Even on stage 8 the display stays off in the endless and bonus areas.
			if(PlayerPrefs.GetInt("SELECT_AREA",1)==Define.AREA_ENDLESS||PlayerPrefs.GetInt("SELECT_AREA",1)==Define.AREA_BONUS)
			{
				this.gameObject.SetActive(false);
			}
		}
	}

	void Update()
	{
		//落ちたらフレームを消す
		if(player.PlayerState == (int)PlayerStatus.DEAD)
		{
			// Deactivating does not stop the rest of this Update, which still runs once more this
			// frame.
			this.gameObject.SetActive(false);
		}
		
		// A positive value means the rival is further right. For example, a gap of 150 units gives
		// 15, which is over 13, so the front frame shows. A gap of -30 gives -3, so the back frame
		// shows.
		distance = (rival.transform.position.x - player.transform.position.x)*0.1f;
		// The value is truncated toward zero before Abs, so -2.7 shows "2m".
		backDistanceText.text  = frontDistanceText.text = Mathf.Abs((int)distance) + "m";
		
		//プレイヤーが前にいる時は前にフレームを持ってくる
		if(distance > 13f)
		{
			if(backFrame.activeSelf)
			{
				backFrame.SetActive(false);
			}
			
			if(!frontFrame.activeSelf)
			{
				frontFrame.SetActive(true);
			}
		}else if(distance < -2f)
		{//逆
			if(!backFrame.activeSelf)
			{
				backFrame.SetActive(true);
			}
			if(frontFrame.activeSelf)
			{
				frontFrame.SetActive(false);
			}
		}else
		{
			if(backFrame.activeSelf)
			{
				backFrame.SetActive(false);
			}
			if(frontFrame.activeSelf)
			{
				frontFrame.SetActive(false);
			}
		}
	}

	#endregion
}
