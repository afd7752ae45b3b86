/*
 * Loads an item number for each inventory and warehouse slot from PlayerPrefs keys
 * "Inventory_No"+index and "Warehouse_No"+index, where a missing key gives 0. It also tracks which
 * slot's item is being dragged.
 */
using UnityEngine;

public class ItemDateManagement : MonoBehaviour
{
	public int InventoryNum;
	string[] InventoryDate;
	public int WarehouseNum;
	string[] WarehouseDate;

	public int[] InventoryItem;
	public int[] WarehouseItem;

	public GameObject SelectItemObj;
	public int SelectItemNo;

	// Use this for initialization
	void Start ()
	{
		InventoryDate = new string[InventoryNum];
		WarehouseDate = new string[WarehouseNum];

		InventoryItem = new int[InventoryNum];
		WarehouseItem = new int[WarehouseNum];


		for (int i = 0; i < InventoryDate.Length; i++) {
			InventoryDate [i] = "Inventory_No" + i;
			InventoryItem [i] = PlayerPrefs.GetInt (InventoryDate [i]);
		}
		for (int i = 0; i < WarehouseDate.Length; i++) {
			WarehouseDate [i] = "Warehouse_No" + i;
			WarehouseItem [i] = PlayerPrefs.GetInt (WarehouseDate [i]);
		}
	}

	public void SelectItem (GameObject item)
	{
		// Selecting while another slot is held sends ItemSet to both slots, returning both items,
		// and leaves nothing selected.
		if (SelectItemObj) {
			SelectItemObj.SendMessage ("ItemSet");
			SelectItemObj = item;
			SelectItemObj.SendMessage ("ItemSet");
			SelectItemObj = null;
		} else {
			SelectItemObj = item;
		}
	}

	public void SelectCancel ()
	{
		SelectItemObj = null;
	}




}
