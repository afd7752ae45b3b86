/*
 * An item entry in a scrolling list. It fades out past top and bottom markers and, when tapped,
 * toggles a status bonus paid for with play points. ItemSelect, received by message, reads the
 * player's points from SelectBase. SendDate then either spends NeedPointDate and adds AddValue to
 * the status bar, or refunds the points and removes the bonus. Taps are ignored while the entry is
 * less than half opaque.
 */
using UnityEngine;

public class ItemWindowController : MonoBehaviour
{
	public GameObject NonePointDialog;
	public GameObject CheckIcon;
	public StatusBarController SendStatusObj;
	public SelectBase selectbase;
	string sendmessage = "AddStatusDate";
	public int AddValue;
	public TextMesh NeedPoint;
	public int NeedPointDate;
	public int playpoint;
	bool Selectflg = false;
	public GameObject PointNoneDialog;
	public tk2dSprite[] sprite_date;
	public TextMesh[] text_date;

	//下層の半透明にしたい。
	public GameObject TopFade;
	public GameObject BottomFade;
	float Alpha = 1.0f;
	bool alphaflg = true;
	float AlphaDate = 1.0f;
	Color SpColor;
	Color TexColor;

	// Use this for initialization
	void Start ()
	{
		NeedPoint.text = "" + NeedPointDate; //必要ポイント
		CheckIcon.SetActive (false);

	}
	
	// Update is called once per frame
	void Update ()
	{
		if (this.gameObject.transform.position.y > TopFade.transform.position.y) {
			// Alpha drops by 0.5 per unit past the marker, e.g. 1 unit above gives 0.5 and 2 or
			// more units give 0.
			Alpha = 1.0f - (this.gameObject.transform.position.y - TopFade.transform.position.y) / 2.0f;
			if (Alpha < 0.0f) {
				Alpha = 0.0f;
			} 
			if (Alpha >= 1.0f) {
				Alpha = 0.0f;
			}
		} else if (this.gameObject.transform.position.y < BottomFade.transform.position.y) {
			Alpha = 1.0f - (BottomFade.transform.position.y - this.gameObject.transform.position.y) / 2.0f;
			if (Alpha < 0.0f) {
				Alpha = 0.0f;
			} 
			if (Alpha >= 1.0f) {
				Alpha = 0.0f;
			}
		} else {
			Alpha = 1.0f;
		}
		// Colors are rewritten only on frames where Alpha changed, keeping RGB and replacing alpha
		// alone.
		if (AlphaDate != Alpha) {
			for (int i = 0; i < sprite_date.Length; i++) {	
				//透過度を変更
				SpColor = sprite_date [i].color;
				SpColor = new Color (SpColor.r, SpColor.g, SpColor.b, Alpha);
				sprite_date [i].color = SpColor;
			}
			for (int i = 0; i < text_date.Length; i++) {	
				//透過度を変更
				TexColor = text_date [i].renderer.material.color;
				TexColor = new Color (TexColor.r, TexColor.g, TexColor.b, Alpha);
				text_date [i].renderer.material.color = TexColor;
			}
		}
		AlphaDate = Alpha;
	}

	/// <summary>
	/// alphaflg is recomputed on each tap, so SendDate and NonePoint act only when the entry is at
	/// least 50 % opaque.
	/// </summary>
	void ItemSelect ()
	{
		//不透明度５０%いかだと、押さないようにする
		if (Alpha < 0.5) {
			alphaflg = true;
		} else {
			alphaflg = false;
		}

		playpoint = selectbase.GetPlayPoint ();
		// An already selected item goes to SendDate even with too few points, because deselecting
		// refunds and needs none.
		if (playpoint < NeedPointDate && !Selectflg) {
			NonePoint ();
		} else {
			SendDate ();
		}
	}

	void SendDate ()
	{
		if (alphaflg) {
			return;
		}
		if (Selectflg) {
			Selectflg = false;
			// Deselecting returns NeedPointDate and subtracts AddValue; selecting below does the
			// opposite.
			selectbase.PlayPointUpdate (NeedPointDate);
			SendStatusObj.DateSet (0, -AddValue);
			CheckIcon.SetActive (false);
		} else {
			Selectflg = true;
			selectbase.PlayPointUpdate (-NeedPointDate);
			SendStatusObj.DateSet (0, AddValue);
			CheckIcon.SetActive (true);
		}
	}

	void NonePoint ()
	{
		if (alphaflg) {
			return;
		}
		PointNoneDialog.SetActive (true);
	}

}
