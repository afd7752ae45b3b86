/*
 * Charges a power value while a press on this button lasts. TouchCheck casts a ray from the mouse
 * position through cameraObject, or through this object's camera when none is set, and on a hit
 * starts charging from 0. FixedUpdate raises power by 110 per second, wraps it to 0 once it passes
 * 100, and shows it as a whole number. ReleaseCheck ends the press and reports whether the pointer
 * is still over the collider.
 */
using UnityEngine;

public class CannonBt : MonoBehaviour {
	//*----------------------------------------------------------------------*
	//	定義
	//*----------------------------------------------------------------------*
	private const float		RAYCAST_AXIS_DISTANCE = 10000;
	
	//*----------------------------------------------------------------------*
	//	変数
	//*----------------------------------------------------------------------*


	public	Camera	cameraObject;
	private bool	TouchFlg;
	private	float	Power;
	public	TextMesh	PowerText;
	
	//*----------------------------------------------------------------------*
	//	コンポーネント関数
	//*----------------------------------------------------------------------*

	//*----------------------------------------------------------------------*
	//	初期化
	//*----------------------------------------------------------------------*
	void Start() {

	}

	//*----------------------------------------------------------------------*
	//	毎フレームの更新関数
	//*----------------------------------------------------------------------*
	void FixedUpdate() {
		if( TouchFlg ) {
			// At 110 per second, power goes from 0 past 100 in about 0.91 s, then wraps to 0 and
			// climbs again.
			if( Power<=100 ) {
				Power += Time.deltaTime*110;
			}else {
				Power = 0;
			}
		}
		// 強さを表示
		PowerText.text = "" + (int)Power;
	}

	//*----------------------------------------------------------------------*
	//	タッチ中のチェック関数
	//*----------------------------------------------------------------------*
	public bool TouchCheck() {

		bool	f = false;

		Ray ray;
		if( null != cameraObject ) {
			ray = cameraObject.ScreenPointToRay( Input.mousePosition );
		}else {
			ray = camera.ScreenPointToRay( Input.mousePosition );
		}
		//レイが当たったオブジェクトの情報を入れる箱
		RaycastHit hit;
		//オブジェクトにカーソルが合っているか判定
		if( collider.Raycast( ray, out hit, RAYCAST_AXIS_DISTANCE ) ) {
			f = true;
			TouchFlg = true;
			Power = 0;
		}
		return f;
	}

	//*----------------------------------------------------------------------*
	//	タッチ外にチェック関数
	//*----------------------------------------------------------------------*
	public bool ReleaseCheck() {
		
		bool	f = false;

		// Power is cleared first, so a caller that needs the charged value must read GetPower
		// before calling this; a release with no prior touch returns false.
		Power = 0;

		if( !TouchFlg ) return false;

		TouchFlg = false;
		Ray ray;
		if( null != cameraObject ) {
			ray = cameraObject.ScreenPointToRay( Input.mousePosition );
		}else {
			ray = camera.ScreenPointToRay( Input.mousePosition );
		}
		//レイが当たったオブジェクトの情報を入れる箱
		RaycastHit hit;
		//オブジェクトにカーソルが合っているか判定
		if( collider.Raycast( ray, out hit, RAYCAST_AXIS_DISTANCE ) ) {
			f = true;
		}
		return f;
	}

	//*----------------------------------------------------------------------*
	//	パワーを返す
	//*----------------------------------------------------------------------*
	public float GetPower() {
		return Power;
	}
	
	//*----------------------------------------------------------------------*
	//	タッチフラグを返す
	//*----------------------------------------------------------------------*
	public bool GetTouchFlg() {
		return TouchFlg;
	}
	
}
