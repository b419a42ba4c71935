using UnityEngine;

namespace PlayerInventory
{
	public enum InventoryType {
		MP5
	}

	public class InventoryItem {
		public bool purchased;
	}

	/// <summary>
	/// What the player owns, as the gun store recorded it: SelnoRel.WeaponDetail stores its name plus
	/// "Purchased", and the store names each gun as its InventoryType (e.g. "MP5").
	/// </summary>
	[System.Serializable]
	public class InventoryDetail {

		public InventoryItem getCurrentDetail (InventoryType type) {
			InventoryItem item = new InventoryItem ();
			item.purchased = PlayerPrefs.GetInt (type.ToString () + SelnoRel.WeaponDetail.purchasedString, 0) == 1;
			return item;
		}
	}

	/// <summary>
	/// Opens the player's inventory screen from the HUD.
	/// </summary>
	public class InventorySystem : MonoBehaviour {

		private static InventorySystem _instance;

		public GameObject inventoryScreen;

		public static InventorySystem Instance {
			get {
				if (!_instance) {
					_instance = FindObjectOfType<InventorySystem> ();
				}
				return _instance;
			}
		}

		public void ShowPlayerInventory () {
			inventoryScreen.SetActive (true);
		}
	}
}
