/*
 * Moves the character list vertically with the pointer's world y, or eases it toward a target y
 * set by ResetPosition or the arrow buttons. A drag starts only when a press's raycast hits a
 * collider under this object. ScrollOff ends any drag and blocks new ones until ScrollOn. Snapping
 * stays on once set, so after a drag the list drifts back to the last target.
 */
using UnityEngine;

/// <summary>
/// キャラ選択リストのドラッグスクロール
/// ダイアログ表示中はScrollOffで止める。ResetPositionで選んだキャラの位置に合わせる
/// </summary>
public class SelectScroll : MonoBehaviour {

	private const float SNAP_SPEED = 10.0f;

	private bool mScrollFlg = true;
	private bool mDragFlg;
	private float mTouchY;
	private float mTargetY;
	private bool mSnapFlg;

	public void ScrollOn(){
		mScrollFlg = true;
	}

	public void ScrollOff(){
		mScrollFlg = false;
		mDragFlg = false;
	}

	public void ResetPosition( float _y ){
		mTargetY = _y;
		mSnapFlg = true;
	}

	// 上下の矢印ボタン: 選択中キャラの前後のキャラ位置へ動かす
	void ClickArrowUp(){
		Step( -1 );
	}

	void ClickArrowDown(){
		Step( 1 );
	}

	private void Step( int _add ){
		CharaFrameController list = GetComponent<CharaFrameController>();
		ResetPosition( list.SelectPosition[ list.selectflame.CharaNo + _add ] );
	}

	void Update(){
		// 手前のダイアログではなくリストに当たったタッチだけでドラッグを始める
		RaycastHit hit;
		if( mScrollFlg && Input.GetMouseButtonDown( 0 ) && Physics.Raycast( Camera.main.ScreenPointToRay( Input.mousePosition ), out hit ) && hit.collider.GetComponentInParent<SelectScroll>() == this ){
			mDragFlg = true;
			mTouchY = PointerY();
		}

		if( mDragFlg ){
			if( Input.GetMouseButton( 0 ) ){
				float y = PointerY();
				Vector3 pos = transform.localPosition;
				pos.y += y - mTouchY;
				transform.localPosition = pos;
				mTouchY = y;
				return;
			}
			mDragFlg = false;
		}

		if( mSnapFlg ){
			Vector3 pos = transform.localPosition;
			// Each frame closes SNAP_SPEED × deltaTime of the remaining gap; at 60 fps that is
			// 10/60, about 17%, and Clamp01 keeps a long frame from overshooting.
			pos.y += ( mTargetY - pos.y ) * Mathf.Clamp01( SNAP_SPEED * Time.deltaTime );
			transform.localPosition = pos;
		}
	}

	private float PointerY(){
		return Camera.main.ScreenToWorldPoint( Input.mousePosition ).y;
	}
}
