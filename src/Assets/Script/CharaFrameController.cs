/*
 * Tracks which CharaFrame is selected, shows that character's speed, economical and weight values
 * on three status bars, and scrolls the list to that character's stored offset. It saves the
 * choice under "SELECT_CHARA_DATA" and hides the up or down arrow at either end of the list.
 * Update watches mouse button 0 and sets DragFlg, which frames read so that they ignore taps after
 * a drag. Start moves the list to the character saved last time.
 */
using UnityEngine;

public class CharaFrameController : MonoBehaviour
{
	//=============================================================
	// 定数
	//=============================================================
	const int TOUCH_NONE = 0x00000000;	// 通常
	const int TOUCH_DOWN = 0x00000001;	// 押し始めた
	const int TOUCH_DRAG = 0x00000002;	// タッチ中


	public CharaFrame selectflame;
	public float thisposition;
	public StatusBarController[] status;
	public SelectScroll scrollObj;
	/// <summary>
	/// SelectPosition holds one local y offset per character index. Start adds the starting local y
	/// to each entry, e.g. 40 with a start of -100 becomes -60. FlameSelect and Setpos rely on
	/// these shifted values.
	/// </summary>
	public float[] SelectPosition;
	public TextMesh skillname;
	public tk2dSprite arrow_up;
	public tk2dSprite arrow_down;
	Vector2 TouchDownPos;
	bool TouchFlg = false;
	public bool DragFlg;
	public Color normalColor;
	public Color redColor;
	int NowSelectChar;

	// Use this for initialization
	void Start ()
	{
		TouchDownPos = new Vector2 (0.0f, 0.0f);
		//前回選択したキャラの位置まで移動させる
		NowSelectChar = PlayerPrefs.GetInt ("SELECT_CHARA_DATA", 0);
		float localposY = this.transform.localPosition.y;
		for (int i = 0; i<SelectPosition.Length; i++) {
			SelectPosition [i] += localposY;
		}
		Vector3 SelectPos = new Vector3 (this.transform.localPosition.x, SelectPosition [NowSelectChar], this.transform.localPosition.z);
		this.transform.localPosition = SelectPos;

		// Both arrows pulse between their scale and 0.95 over 0.3 s, looping back and forth.
		iTween.ScaleTo (arrow_up.gameObject, iTween.Hash ("x", 0.95f, "y", 0.95f, "time", 0.3f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		iTween.ScaleTo (arrow_down.gameObject, iTween.Hash ("x", 0.95f, "y", 0.95f, "time", 0.3f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}
	
	// Update is called once per frame
	void Update ()
	{
		//押した時の位置で、10px以上の誤差が出たらDrag処理したものとする
		Vector2 chekerror = new Vector2 (10.0f, 10.0f);
		// A press at (100,200) becomes a drag once the pointer reaches x 111. TouchFlg is then
		// cleared, so this check stops until the next press.
		if (TouchFlg) {
			if (Input.mousePosition.x < TouchDownPos.x - chekerror.x ||
				Input.mousePosition.x > TouchDownPos.x + chekerror.x ||		
					Input.mousePosition.y > TouchDownPos.y + chekerror.y ||		
					Input.mousePosition.y < TouchDownPos.y - chekerror.y) {
				DragFlg = true;
				TouchFlg = false;
			}
		}

		// This runs after the drag check, so on the frame of a new press DragFlg is reset to
		// false.
		if (Input.GetMouseButtonDown (0)) {
			TouchDownPos = Input.mousePosition;
			TouchFlg = true;
			DragFlg = false;
		}						
	}

	public void FlameSelect (CharaFrame date, int chara)
	{
		// Both branches do the same work, except that the first one deselects the frame held
		// before.
		if (selectflame) {
			int i = 0;
			selectflame.Deselect ();
			selectflame = date;
			//0=速度、1=燃費、2=耐久で渡す
			status [i].DateSet (CharaStatus.StatusTable [chara].speed, 0);
			i++;
			status [i].DateSet (CharaStatus.StatusTable [chara].economical, 0);
			i++;
			status [i].DateSet (CharaStatus.StatusTable [chara].weight, 0);
			scrollObj.ResetPosition (SelectPosition [chara]);
			// Both arrows are re-enabled here, and the end checks below then hide whichever one
			// does not apply.
			arrow_up.gameObject.renderer.enabled = true;
			arrow_up.gameObject.collider.enabled = true;
			arrow_down.renderer.enabled = true;
			arrow_down.collider.enabled = true;
			PlayerPrefs.SetInt ("SELECT_CHARA_DATA", chara);
		} else {
			int i = 0;
			selectflame = date;
			//0=速度、1=燃費、2=耐久で渡す
			status [i].DateSet (CharaStatus.StatusTable [chara].speed, 0);
			i++;
			status [i].DateSet (CharaStatus.StatusTable [chara].economical, 0);
			i++;
			status [i].DateSet (CharaStatus.StatusTable [chara].weight, 0);
			scrollObj.ResetPosition (SelectPosition [chara]);
			arrow_up.gameObject.renderer.enabled = true;
			arrow_up.gameObject.collider.enabled = true;
			arrow_down.renderer.enabled = true;
			arrow_down.collider.enabled = true;
			PlayerPrefs.SetInt ("SELECT_CHARA_DATA", chara);
		}
		//選択位置
		if (chara == 0) {
			arrow_up.gameObject.renderer.enabled = false;
			arrow_up.gameObject.collider.enabled = false;
		}
		arrow_up.color = normalColor;

		// For example, with 12 positions, choosing index 11 hides the down arrow.
		if (chara + 1 == SelectPosition.Length) {
			arrow_down.renderer.enabled = false;
			arrow_down.collider.enabled = false;
		}

	}

	public void Setpos ()
	{
		Debug.Log ("位置をあわせてください");
		// NowSelectChar is set only in Start, so this snaps back to the character saved at
		// startup, not to the latest selection.
		if (this.transform.localPosition.y != SelectPosition [NowSelectChar]) {
			this.transform.localPosition = new Vector3 (this.transform.localPosition.x, SelectPosition [NowSelectChar], this.transform.localPosition.z);
		}
	}

	public void ResetPosition ()
	{
		// Jumps to the offset of character 0.
		this.transform.localPosition = new Vector3 (this.transform.localPosition.x, SelectPosition [0], this.transform.localPosition.z);
	}
}
