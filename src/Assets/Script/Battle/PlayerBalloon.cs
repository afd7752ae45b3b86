/*
 * Shows the player's height above SkyPosition once the player rises past it, and hides the frame
 * otherwise. DisplayOutFlg tells other code whether the height display is on. The balloon
 * animation and scale come from the CharaStatus entry picked by the saved character index.
 */
using UnityEngine;

public class PlayerBalloon : MonoBehaviour
{
	#region	//Inspector

	public tk2dSpriteAnimator	spriteAnimator;

	public GameObject			GroundPosition;

	public GameObject			SkyPosition;
	
	public GameObject			Frame;

	public Player player;
	
	private float Height;
	
	public TextMesh				height_text;

	public bool					DisplayOutFlg;

	private int CharaData;
	
	private string[] chara_sprite;
	
	private float[] chara_size;

	#endregion	//Inspector

	#region	//MonoBehaviour
	
	// Use this for initialization
	//==========================================================
	void Start ()
	{	
		// The saved index is used directly as an array index into CharaStatus.StatusTable, so it
		// has to be a valid entry.
		CharaData = PlayerPrefs.GetInt("SELECT_CHARA_DATA");
		spriteAnimator.Play(CharaStatus.StatusTable[CharaData].animation);
		spriteAnimator.transform.localScale = Vector3.one*CharaStatus.StatusTable[CharaData].balloon_size;
		Frame.gameObject.SetActive (false);
		
	}
	
	// Update is called once per frame
	//==========================================================
	void FixedUpdate ()
	{	
		// Height is negative while the player is below SkyPosition. GetHeight returns that raw
		// value as well.
		Height = player.transform.position.y - SkyPosition.transform.position.y;

        //  Heightの表示を行う
		if (player.transform.position.y > SkyPosition.transform.position.y) {
			if (!Frame.gameObject.activeSelf) {
				Frame.gameObject.SetActive (true);
			}
            // The cast applies before the division, so the division is on integers. For example, a
            // height of 137.8 becomes 137 / 10 = 13, shown as "13m".
            height_text.text = ((int)Height / 10)+"m";
            
            DisplayOutFlg = true;
		}else{
			if(Frame.gameObject.activeSelf)
			{
				Frame.gameObject.SetActive(false);
			}
			DisplayOutFlg = false;
		}
	}
	#endregion
	
	/*
		
		Getter
		
	*/
	
	
	//==========================================================
	public float GetHeight()
	{
		return Height;
	}	
}
