/*
 * Handles chalk lines for the stage. Its working parts are ChalkAllDelete, which flags every child
 * ChalkLine to fade out at eraser speed, and ValueChange, which waits one frame and then
 * recomputes DivideNum from the saved STATUS_US_PPOW value. The input hooks have empty bodies.
 */
using UnityEngine;
using System.Collections;

public class ChalkLineManager : MonoBehaviour
{
	private const float LINE_THICKNESS = 1f;

	public LineGauge line_gauge;

	public TouchAndMouse touch_and_mouse;

	private Vector3 CreateModelPos = Vector3.zero;

	public Camera camera;

	/// <summary>
	/// Recomputed by VC: each level of STATUS_US_PPOW lowers it by 200 from 2500.
	/// </summary>
	public int DivideNum = 1000;
	
	public ChalkLine chalk_model;

	// クローンと変換前の大きさを保管する
	private float Scale;
	private float Angle;

	//タッチする場所にいつも新しくオブジェクトを作っているけど、オブジェクトを使いまわすようになるので導入
	private GameObject touch_pos_object;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	private ChalkLine chalk_prototype;

	public bool touch_flg = false;//touchAndMouseからもう作っていいかの判断

	public SoundManager sound_manager;

	public void MouseButtonDown ()
	{

	}
	public void MouseButtonUp ()
	{
	}
	public void InTouch ()
	{

	}

	//作ったクローンをすべて消す
	public void ChalkAllDelete ()
	{
		// Each child must have a ChalkLine component. EraserDelete only sets a flag and the
		// children destroy themselves later, so the child count stays the same during this loop.
		for (int i=0; i < gameObject.transform.GetChildCount(); i++) {
			gameObject.transform.GetChild (i).GetComponent<ChalkLine> ().EraserDelete ();
		}
	}

	public ChalkLine GetChalkPrototype ()
	{
		return chalk_prototype;
	}

	public void ValueChange ()
	{
		StartCoroutine ("VC");
	}
	
	private IEnumerator VC ()
	{
		// Waits one frame so the saved value can change first.
		yield return 0;//耐久表示が変更されるのに時間かかる対策

		//精度アルゴリズム
		int Acc = PlayerPrefs.GetInt ("STATUS_US_PPOW", 1);
		// A stored value of 0 or less is treated as 1.
		if( Acc <= 0 )
		{
			Acc = 1;
		}

		// For example, Acc 1 gives 2500 - 200 = 2300, and Acc 5 gives 1500.
		int AccFlame = (200 * Acc);
		DivideNum = 2500 - AccFlame;

	}
}
