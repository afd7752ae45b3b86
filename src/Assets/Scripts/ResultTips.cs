/*
 * Shows a hint that matches how the player died. State holds one of the DEAD_ codes, and each code
 * is an index into the two parallel arrays of hint text and frame sprite names. Start collapses
 * the frame to zero width. Pop picks the text and sprite and schedules the frame to grow back.
 */
using UnityEngine;

public class ResultTips : MonoBehaviour {
	public static int DEAD_NONE = 0;
	public static int DEAD_PITFALL = 1;
	public static int DEAD_NEEDLE = 2;
	public static int DEAD_BIGROCK = 3;
	public static int DEAD_ARROW = 4;
	public static int DEAD_ICICLE = 5;
	public static int DEAD_ERASER= 6;
	public static int DEAD_RIVER= 7;
	public static int DEAD_OVERLINE = 8;
	public static int DEAD_RIVAL = 9;
	public static int DEAD_CHARA = 10;
	public static int DEAD_ENEMY = 11;
	
	public tk2dSprite frame;
	public TextMesh text;

	/// <summary>
	/// Must be set to a value from 0 to 11 before Pop; other values are outside both arrays.
	/// </summary>
	public int State = DEAD_NONE;	

	private string[] tipsText = new string[]
	{
		"",
		"線を引いて落ちないようにしよう！",
		"トゲはチョークで乗り越えよう！",
		"落ちてくるブロックはチョークで止めよう！",
		"矢はチョークでふせぐことができるぞ！",
		"落ちてくるつららはチョークで防ごう！",
		"追いつかれないように逃げよう！",
		"川に流されるとゲームオーバーだ！",
		"画面はじに行くとやられてしまうぞ！",
		"ボスより先にゴールしよう！",
		"他のキャラでも挑戦してみよう！",
		"線を引いて敵にぶつからないようにしよう！"
	};
	
	private string[] tipsImage = new string[]
	{
		"",
		"tips_pitfall",
		"tips_needle",
		"tips_bigrock",
		"tips_arrow",
		"tips_icicle",
		"tips_eraser",
		"tips_river",
		"tips_overline",
		"tips_rival",
		"tips_chara",
		"tips_enemy"
	};

	// Use this for initialization
	void Start () {
		frame.transform.localScale = new Vector3(0,1,1);	
	}
	
	public void Pop() {
		// The frame grows from the zero width set in Start to full width over 0.2 s, starting
		// after 4.3 s.
		iTween.ScaleTo(frame.gameObject,iTween.Hash("x",1,"time",0.2f,"delay",4.3f,"islocal",true,"easetype",iTween.EaseType.linear));

		//落とし穴に落ちた場合は乱数で別キャラ挑戦のヒントを表示する。
		if(State == DEAD_PITFALL) {
			// Random.Range with ints excludes 100, so num is 0–99 and values below 33 give a 33%
			// chance. The change to State lasts after Pop returns.
			int num = Random.Range (0, 100);
			if(num < 33) {
				State = DEAD_CHARA;	
			}
		}
		
		text.text = tipsText[State];
		frame.SetSprite(tipsImage[State]);
	}
}
