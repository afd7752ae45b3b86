/*
 * A selectable character frame in a scrolling list. It highlights itself when it comes within 10
 * units of the height of a marker object, reports itself to its CharaFrameController, and shows a
 * start or unlock button. Start dims every sprite and text, then reads the lock state from a
 * PlayerPrefs key chosen by character index. Update polls the frame's height until the frame is
 * selected, and the controller later calls Deselect on it when another frame takes over.
 * ButtonDown forwards a tap to SelectBase by message unless the controller has flagged a drag.
 */
using UnityEngine;

public class CharaFrame : MonoBehaviour
{
	/// <summary>
	/// Sprites and texts here are recolored between Selcolor and Notcolor, which differ only in
	/// alpha (1.0 against 0.1).
	/// </summary>
	public tk2dSprite[] date;
	public TextMesh[] text;
	[SerializeField]
	private tk2dSpriteAnimator spriteAnimator;		// Use this for initialization
	void Start ()
	{
		// アニメーション停止
		spriteAnimator.Stop ();
		// The marker height is read once, so Update compares against this snapshot even if
		// SelectObj moves later.
		SelectPoint = SelectObj.transform.position.y;
		for (int i = 0; i<date.Length; i++) {
			date [i].color = Notcolor;
		}
		for (int i = 0; i<text.Length; i++) {
			text [i].renderer.material.color = Notcolor;
		}
		// DefLockflg keeps the Inspector lock setting before PlayerPrefs may clear Lockflg, so
		// UnlockChara and LockChara leave frames that began unlocked alone.
		DefLockflg = Lockflg;
		StartBt.SetActive (false);
		UnlockBt.SetActive (false);
		NameObj.text = CharaStatus.StatusTable [CharaNo].name;

		if (Lockflg) {
			// Index 0 is always unlocked. A missing key reads as 0 and keeps the lock. A CharaNo
			// above 17 leaves LockState at its field default of 1, so that frame unlocks.
			switch (CharaNo) {
			case 0:
				LockState = 1;
				break;
			case 1:	
				LockState = PlayerPrefs.GetInt ("CHARA_UNLOCK_EX3");
				break;
			case 2:	
				LockState = PlayerPrefs.GetInt ("CHARA_UNLOCK_EX2");
				break;
			case 3:	
				LockState = PlayerPrefs.GetInt ("CHARA_UNLOCK_EX1");
				break;
			case 4:	
				LockState = PlayerPrefs.GetInt ("CHARA_UNLOCK_1");
				break;
			case 5:	
				LockState = PlayerPrefs.GetInt ("CHARA_UNLOCK_2");
				break;
			case 6:	
				LockState = PlayerPrefs.GetInt ("CHARA_UNLOCK_3");
				break;
			case 7:	
				LockState = PlayerPrefs.GetInt ("CHARA_UNLOCK_4");
				break;
			case 8:	
				LockState = PlayerPrefs.GetInt ("CHARA_UNLOCK_5");
				break;
			case 9:	
				LockState = PlayerPrefs.GetInt ("CHARA_UNLOCK_6");
				break;
			case 10:	
				LockState = PlayerPrefs.GetInt ("CHARA_UNLOCK_7");
				break;
			case 11:	
				LockState = PlayerPrefs.GetInt ("CHARA_UNLOCK_8");
				break;
			case 12:	
				LockState = PlayerPrefs.GetInt ("CHARA_UNLOCK_9");
				break;
			case 13:	
				LockState = PlayerPrefs.GetInt ("CHARA_UNLOCK_10");
				break;
			case 14:	
				LockState = PlayerPrefs.GetInt ("CHARA_UNLOCK_11");
				break;
			case 15:	
				LockState = PlayerPrefs.GetInt ("CHARA_UNLOCK_12");
				break;
			case 16:	
				LockState = PlayerPrefs.GetInt ("CHARA_UNLOCK_13");
				break;
			case 17:	
				LockState = PlayerPrefs.GetInt ("CHARA_UNLOCK_14");
				break;
			default:
				break;		
			}	

			// Only a stored value of exactly 1 unlocks; any other value shows the lock and its
			// cost.
			if (LockState == 1) {
				Lockflg = false;
				LockObj.SetActive (false);
				mUnlockDirection.gameObject.SetActive (false);
				NecPoint.gameObject.SetActive (false);

			} else {
				// With star 0 and point 500 the label reads "500P"; a positive star value is shown
				// with a "K" suffix instead.
				if (CharaStatus.StatusTable [CharaNo].star <= 0) {
					NecPoint.text = CharaStatus.StatusTable [CharaNo].point + "P";
				} else {
					NecPoint.text = CharaStatus.StatusTable [CharaNo].star + "K";
				}
				NameObj.gameObject.SetActive (false);

			}
		}

	}
	
	// Update is called once per frame
	void Update ()
	{
		// Once selected, the frame stops polling, so ThisSelect runs once per selection until
		// Deselect clears Selectflg.
		if (Selectflg) {
			return;
		}
		float nowpoint = this.transform.position.y;
		// The selection window is ±10 units, e.g. with SelectPoint 0 any height from -10 to 10
		// selects the frame.
		if (SelectPoint + 10.0f >= nowpoint && SelectPoint - 10.0f <= nowpoint) {
			ThisSelect ();
		}				
	}
	
	void ThisSelect ()
	{
		// A "coming soon" frame neither animates nor shows either button.
		if (!comingFlg) {
			// アニメーション再生
			spriteAnimator.Play ();
		}
		Selectflg = true;
		// The controller deselects the frame it held before and stores this one, then updates the
		// status bars and scroll position.
		Parent.FlameSelect (this.gameObject.GetComponent<CharaFrame> (), CharaNo);
		for (int i = 0; i<date.Length; i++) {
			date [i].color = Selcolor;
		}
		for (int i = 0; i<text.Length; i++) {
			text [i].renderer.material.color = Selcolor;
		}
		if (comingFlg) {
			StartBt.SetActive (false);
			UnlockBt.SetActive (false);
		} else if (Lockflg) {
			UnlockBt.SetActive (true);
		} else {
			StartBt.SetActive (true);
		}

	}

	/// <summary>
	/// Clearing Selectflg lets Update select this frame again when it re-enters the window.
	/// </summary>
	public void Deselect ()
	{
		// アニメーション停止
		spriteAnimator.Stop ();
		Selectflg = false;
		for (int i = 0; i<date.Length; i++) {
			date [i].color = Notcolor;
		}
		for (int i = 0; i<text.Length; i++) {
			text [i].renderer.material.color = Notcolor;
		}

		StartBt.SetActive (false);
		UnlockBt.SetActive (false);
	}
	public void UnlockChara ()
	{
		if (!DefLockflg) {
			return;
		}
		Lockflg = false;
		LockObj.SetActive (false);
		UnlockBt.SetActive (false);
		StartBt.SetActive (true);
		mUnlockDirection.gameObject.SetActive (true);//キャラロック解除演出	
		mUnlockDirection.UNLOCK ();
	}
	public void LockChara ()
	{
		if (!DefLockflg) {
			return;
		}
		Lockflg = true;
		LockObj.SetActive (true);
		// The buttons change only when this frame is the selected one.
		NameObj.gameObject.SetActive (false);
		if (Selectflg) {
			UnlockBt.SetActive (true);
			StartBt.SetActive (false);
		}
	}

	void ButtonDown ()
	{
		// DragFlg is set by the controller once the pointer moves more than 10 px after a press,
		// so releasing a drag does not count as a tap.
		if (Parent.DragFlg) {
			return;
		}
		if (Selectflg) {
			if (Lockflg) {
				// Taps on unselected frames do nothing; selected ones ask SelectBase to unlock or
				// to start the game, depending on the lock.
				selectbase.gameObject.SendMessage ("ClickUnlockBt");
			} else {
				selectbase.gameObject.SendMessage ("ClickGoGameScene");
			}
		}			
	}

	public int CharaNo;
	public CharaFrameController Parent;
	public GameObject SelectObj;
	float SelectPoint;
	bool Selectflg = false;
	public bool Lockflg;
	public GameObject LockObj;
	public TextMesh NameObj;
	public TextMesh NecPoint;
	bool DefLockflg;
	public GameObject StartBt;
	public GameObject UnlockBt;
	public SelectBase selectbase;
	Color Selcolor = new Color (1.0f, 1.0f, 1.0f, 1.0f);
	Color Notcolor = new Color (1.0f, 1.0f, 1.0f, 0.1f);

	public bool Dflg;

	[SerializeField]
	private bool comingFlg = false;					  	//「近日公開」フラグ
	/// <summary>
	/// The default of 1 means unlocked, which applies when no switch case assigns a value.
	/// </summary>
	int LockState = 1;

	[SerializeField]
	private CharacterUnlock mUnlockDirection;//キャラロック解除演出
}
