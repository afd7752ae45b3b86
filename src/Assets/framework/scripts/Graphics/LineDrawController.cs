/*
 * Turns pointer drags into chains of DrawLineObject sprites. Each physics step converts the
 * pointer to world space and runs a cycle of four states (none, down, draw, up). While the button
 * is held, CreateLine spans a sprite between the previous and current pointer positions, at most
 * once every DRAW_INTERVAL seconds. Each segment is clipped at the border height and costs gauge
 * points scaled by its length and the selected character's economical stat. drawflg starts false
 * and gates all drawing until DrawStart or the DrawWait timer sets it.
 */
using UnityEngine;
using System.Collections;

public class LineDrawController : MonoBehaviour {
	
	private const int STATE_NONE = 0;
	private const int STATE_DOWN = 1;
	private const int STATE_DRAW = 2;
	private const int STATE_UP  = 3;
		
	/// <summary>
	/// Holds one of the STATE_ constants and starts at 0, which is STATE_NONE.
	/// </summary>
	private int State;
	/*=====SpriteLine=====*/
	public LineDrawController lineDraw;
	private DrawLineObject draw_line_object;

	public GameObject ParentObject;
	public DrawLineObject DrawLine;
	/*=====SpriteLine=====*/

	/*=====ParameterDate=====*/
	private Vector3 MousePosition;
	private Vector3 OldMousePosition;
	
	//Lineオブジェクト生成間隔
	private float CreateInterval;
	private float DRAW_INTERVAL = 0.01f;
	//引くときに減るspの減少値
	float DecreaseValue = 0.001f;
	//減らすかどうかのフラグ
	public bool Decreaseflg = true;
	/*=====ParameterDate=====*/

	/*====ScaleAndAngle====*/
	private float Scale;
	private float Angle;
	/*====ScaleAndAngle====*/

	/*=====Linegauge======*/
	public LineGauge line_gauge;
	
	//描画できるかのフラグ
	private bool drawflg;

	public GameObject lineBorder;
	private bool lineBorderFlg;// はみ出てるかどうか
	// Use this for initialization
	void Start () {
		draw_line_object = DrawLine;
		MousePosition = Vector3.zero;
		OldMousePosition = Vector3.zero;
		CreateInterval = 0.0f;
		Scale = 0;
		Angle = 0;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		//画面座標をワールド座標に変換
		var screen_pos = Input.mousePosition;
		var position = Camera.main.ScreenToWorldPoint(screen_pos);
		// Forcing z to the parent's depth keeps segments on the same plane as their parent.
		position.z = ParentObject.transform.position.z;
		MousePosition = position;
		
		if(OldMousePosition.y > lineDraw.lineBorder.transform.position.y)
		{
			lineBorderFlg = true;
		}else
		{
			lineBorderFlg =false;
		}

		// These are separate ifs, so a state change runs the next handler in the same step: a
		// press goes from STATE_NONE through STATE_DOWN into StateDraw at once, and a release goes
		// from STATE_UP back to STATE_NONE.
		if (State == STATE_NONE) {
			StateNone();
		}
		if (State == STATE_DOWN) {
			StateDown();
		}
		if (State == STATE_DRAW) {
			StateDraw();
		}
		if (State == STATE_UP) {
			StateUp();
		}
	}

	private void StateNone()
	{	//PauseCollisionを判別
		// A press landing on an object named PauseButton keeps the state at STATE_NONE, so no
		// stroke begins. With no press the cycle still advances, but StateDraw sees no button and
		// the cycle returns to STATE_NONE in the same step.
		if(Input.GetMouseButton(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

			RaycastHit hit;
				hit = new RaycastHit ();

				if (Physics.Raycast (ray, out hit)) {
					GameObject obj = hit.collider.gameObject;
					if(obj.name == "PauseButton")
					{
						return;
					}
				}
		}
		State = STATE_DOWN;
		OldMousePosition = MousePosition;
	}

	private void StateDown()
	{
		State = STATE_DRAW;
		CreateInterval = 0.0f;
		OldMousePosition = MousePosition;
		CreateInterval = 0f;
	}

	private void StateDraw()
	{
		if(Input.GetMouseButton(0))
		{
			// A segment is made only when the interval has run out and the pointer has moved, so a
			// still pointer creates no zero-length segments.
			if (CreateInterval > 0.0f)
			{
				CreateInterval -= Time.deltaTime;
			} else if (OldMousePosition != MousePosition) {
				CreateInterval = DRAW_INTERVAL;
				CreateLine ();
				OldMousePosition = MousePosition;
			}
		}else{
			State = STATE_UP;
		}
		if (Input.GetMouseButtonUp (0)) {
			State = STATE_UP;
		}
	}

	private void StateUp()
	{	
		State = STATE_NONE;
		OldMousePosition = MousePosition;
		CreateInterval = 0.0f;
	}

	/// <summary>
	/// Builds one segment from OldMousePosition to MousePosition, and only when drawing is enabled
	/// and the gauge is above zero. If both points are at or above the border, nothing is made or
	/// charged.
	/// </summary>
	private void CreateLine()
	{ 
		if (drawflg) {
			if (line_gauge.Point > 0)// ゲージが残っているとき
			{
				//枠外で描画していたら描画しない
				if (OldMousePosition.y >= lineDraw.lineBorder.transform.position.y) {
					if(MousePosition.y >= lineDraw.lineBorder.transform.position.y)
					{
						return;
					}
				}
				//ベクトル取得
				Vector3 vec = MousePosition - OldMousePosition;
				
				//座標設定
				Vector3 start = OldMousePosition; 
				Vector3 end   = MousePosition;
				//高さが境界線をまたいだときは座標を修正

				if (end.y >= lineDraw.lineBorder.transform.position.y) {
					if (start.y < lineDraw.lineBorder.transform.position.y) {
						for(int i = 0; i < 1000;i++)
						{
							Vector3 a = end - start;
							end -= a.normalized;
							if(end.y < lineDraw.lineBorder.transform.position.y)
							{
								break;
							}
							
						}
					}
				}
				// In the mirror case, start is moved toward end until it drops below the border.
				if (start.y >= lineDraw.lineBorder.transform.position.y) {
					if (end.y < lineDraw.lineBorder.transform.position.y) {
						for(int i = 0; i < 1000;i++)
						{
							Vector3 a = end - start;
							start += a.normalized;
							if(start.y< lineDraw.lineBorder.transform.position.y)
							{
								break;
							}
							
						}
					}
				}
				// 角度取得
				Angle = Vector3.Angle(new Vector3(1,0,0),vec);
				if(vec.y < 0)
				{
					Angle = -Angle;
				}
				Quaternion quaternion = Quaternion.Euler(0,0,Angle);
				
				//スケール取得
				Scale = Mathf.Sqrt((start.x - end.x)*(start.x - end.x) + (start.y - end.y)*(start.y-end.y));

				// 生成位置取得 ※2点間の中心位置	
				Vector3 position = start + ((end - start) / 2.0f);

				//線を引いたらゲージを減少
				if (Decreaseflg) {
					// Cost is length times DecreaseValue, reduced by 5% per point of economical.
					// For example, length 10 with the default 0.001 costs 0.01, and economical 2
					// cuts that by 10% to 0.009.
					float decreasGage = Scale * DecreaseValue;
					decreasGage = decreasGage - (decreasGage* (CharaStatus.StatusTable[PlayerPrefs.GetInt("SELECT_CHARA_DATA")].economical *0.05f));
					line_gauge.MinusPoint (decreasGage);
				}


				//もし描写していたらオブジェクト生成
				if (start.y < lineDraw.lineBorder.transform.position.y) {
					if (end.y < lineDraw.lineBorder.transform.position.y) {
						if(position.y < lineDraw.lineBorder.transform.position.y)
						{
							DrawLineObject obj = Instantiate (draw_line_object, position, quaternion) as DrawLineObject;
							obj.transform.localScale = new Vector3 (Scale, 1, 1);
							obj.transform.parent = ParentObject.transform;
							// Passing lineDraw lets the segment test the same border in its own
							// FixedUpdate.
							obj.lineDraw = lineDraw;
							obj.startPos = start;
							obj.endPos =end;
							//チュートリアル表示中はLineの寿命を3倍にする
							if(line_gauge.player.tutorial.showFlg)
							{
								obj.LifeTime *=  3;
							}
						}
					}
				}

			}
		}

	}

	/// <summary>
	/// Ends the lifetime of every DrawLineObject child of ParentObject, so each one starts fading
	/// on its next physics step rather than vanishing at once.
	/// </summary>
	public void AllDelete()
	{foreach (Transform child in ParentObject.transform)
		{
			if(child.GetComponent<DrawLineObject>() != null)
			{
				child.GetComponent<DrawLineObject>().Delete();
			}
		}
	}

	//減少値のセッター
	public void DecreaseSet(float i)
	{
		DecreaseValue = i;
	}

	//描画できないように制御

	public void DrawWait(float t)
	{
		drawflg = false;
		StartCoroutine("wait",t);
	}

	IEnumerator wait(float t)
	{
		yield return new WaitForSeconds(t);
		drawflg = true;
	}
	public void DrawStop()
	{
		drawflg = false;
	}
	public void DrawStart()
	{
		drawflg = true;
	}
}
