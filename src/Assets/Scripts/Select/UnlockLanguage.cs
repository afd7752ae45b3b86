/*
 * Fills and toggles the character unlock dialog. Switching reads SELECT_CHARA_DATA, writes the
 * character's name with its point cost and its star requirement into two text pairs, and remembers
 * the character number. The Try methods pass that number back to SelectBase. The Show methods turn
 * on one of five panels plus the frame backdrop, choosing the star variant whenever the
 * character's star requirement is positive.
 */
using UnityEngine;

public class UnlockLanguage : MonoBehaviour {

	public string NameText;
	public string PointText;
	public string BeforeStarText;
	public string StarText;
	public string[] NameEnglish;
	public string[] NecPointJapanese;
	public string[] NecPointEnglish;
	public int[] UnlockPoint;
	public TextMesh text_name;
	public TextMesh text_necpoint;
	public TextMesh text_name2;
	public TextMesh text_necpoint2;
	public SelectBase selectBase;
	/// <summary>
	/// Set only by Switching (default 0), so Switching must run before any Try or Show call.
	/// </summary>
	private int CharaNo; 
	public GameObject unlockCheck;
	public GameObject unlockCheckStar;
	public GameObject unlockSuccess;
	public GameObject unlockFailure;
	public GameObject unlockFailureStar;
	public GameObject frame;

	void Start () {
		Hidden();
	}

	public void Switching(){
		int charaNo = PlayerPrefs.GetInt("SELECT_CHARA_DATA");
		// Each text is built from a table value wrapped in the configured prefix and suffix
		// strings.
		text_name.text = CharaStatus.StatusTable[charaNo].name + NameText;
		text_necpoint.text = "" + CharaStatus.StatusTable[charaNo].point + PointText;
		text_name2.text = CharaStatus.StatusTable[charaNo].name + NameText;
		text_necpoint2.text = "" + BeforeStarText + CharaStatus.StatusTable[charaNo].star + StarText;
		CharaNo = charaNo;
	}

	public void TryCharaUnlock(){
		selectBase.TryUnlock(CharaNo);
	}

	public void TryCharaUnlockStar(){
		selectBase.TryUnlockStar(CharaNo);
	}

	public void TryCharaUnlockStarDebug(){
		selectBase.TryUnlockStarDebug(CharaNo);
	}

	public void ShowCheck(){
		// A star requirement of 0 or less means the character is bought with points; any positive
		// value uses the star panel.
		if(CharaStatus.StatusTable[CharaNo].star <= 0){
			unlockCheck.SetActive(true);
		}else{
			unlockCheckStar.SetActive(true);
		}
		unlockSuccess.SetActive(false);
		unlockFailure.SetActive(false);
		unlockFailureStar.SetActive(false);
		frame.SetActive(true);
	}
	/// <summary>
	/// Sets every panel explicitly, leaving only the success panel and the frame on.
	/// </summary>
	public void ShowSuccess(){
		unlockCheck.SetActive(false);
		unlockCheckStar.SetActive(false);
		unlockSuccess.SetActive(true);
		unlockFailure.SetActive(false);
		unlockFailureStar.SetActive(false);
		frame.SetActive(true);
	}
	public void ShowFailure(){
		unlockCheck.SetActive(false);
		unlockCheckStar.SetActive(false);
		unlockSuccess.SetActive(false);
		// The failure panel follows the same point-or-star rule as ShowCheck.
		if(CharaStatus.StatusTable[CharaNo].star <= 0){
			unlockFailure.SetActive(true);
		}else{
			unlockFailureStar.SetActive(true);
		}
		frame.SetActive(true);
	}
	/// <summary>
	/// Turns off all five panels and the frame. Start calls it so the dialog begins closed.
	/// </summary>
	public void Hidden(){
		unlockCheck.SetActive(false);
		unlockCheckStar.SetActive(false);
		unlockSuccess.SetActive(false);
		unlockFailure.SetActive(false);
		unlockFailureStar.SetActive(false);
		frame.SetActive(false);
	}
}
