/*
 * A tap toggles dragging of an item. While dragging, Update moves ItemObj to the mouse's world
 * position each frame. Tapping again snaps the item back to its local origin and tells IDM the
 * selection was cancelled. ItemSet ends a drag without telling IDM.
 */
using UnityEngine;

public class WareHouseController : MonoBehaviour {

	public tk2dSprite Item;
	public GameObject ItemObj;
	private int ItemNo;
	Color NoItemColor = new Color(1f,1f,1f,0f);
	public Camera tk2dcamera;	//マウスの位置を座標に変更できるようにする
	private bool moveflg = false;
	private Vector3 MousePosition;
	public ItemDateManagement IDM;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (moveflg) {
			Vector3 mousePos = Input.mousePosition;
			mousePos = tk2dcamera.ScreenToWorldPoint(mousePos);
			// The z coordinate is forced to this object's depth, so the dragged item stays on the
			// same plane whatever depth the camera conversion returns.
			mousePos.z = transform.position.z;
			MousePosition = mousePos;
			
			ItemObj.transform.position = MousePosition;
		}
	}

	void ItemTap(){
		if(moveflg){
			moveflg = false;
			ItemObj.transform.localPosition = Vector3.zero;
			// IDM is told the selection was cancelled when a drag ends by tap, and is given this
			// object when a drag starts.
			IDM.SelectCancel();
		}else{
			moveflg = true;
			IDM.SelectItem(gameObject);
		}
		Debug.Log ("Tap!!");
	}

	/// <summary>
	/// Ends the drag and returns the item to its local origin without calling IDM.
	/// </summary>
	void ItemSet(){
		moveflg = false;
		ItemObj.transform.localPosition = Vector3.zero;
	}
}
