/*
 * Lets a slot's item follow the pointer after one tap and return to the slot's local origin on a
 * second tap or an ItemSet message, telling ItemDateManagement which slot is held.
 */
using UnityEngine;

public class InventoryController : MonoBehaviour
{
	public tk2dSprite Item;
	public GameObject ItemObj;
	int ItemNo;
	public Camera tk2dcamera;
	bool moveflg;
	Vector3 MousePosition;
	public ItemDateManagement IDM;
	Color NoItemColor = new Color (1.0f, 1.0f, 1.0f, 0.0f);
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (moveflg) {
			Vector3 mouse = Input.mousePosition;
			mouse = tk2dcamera.ScreenToWorldPoint (mouse);
			// The slot's z is kept, so the dragged item stays at the same depth.
			mouse.z = this.transform.position.z;
			MousePosition = mouse;
			ItemObj.transform.position = MousePosition;
		}
	}

	void ItemTap ()
	{
		if (moveflg) {
			moveflg = false;
			ItemObj.transform.localPosition = Vector3.zero;
			IDM.SelectCancel ();
		} else {
			moveflg = true;
			// If another slot is already held, SelectItem sends ItemSet to both, which clears
			// moveflg here as well.
			IDM.SelectItem (this.gameObject);
		}
		Debug.Log ("Tap!!");
	}

	void ItemSet ()
	{
		moveflg = false;
		ItemObj.transform.localPosition = Vector3.zero;
	}
}
