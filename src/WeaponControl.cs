using UnityEngine;

/// <summary>
/// The weapon slots of a player. CurrentSlot picks the gun in hand; only that gun is shown, so a
/// slot synced over the network shows on every copy.
/// </summary>
public class WeaponControl : MonoBehaviour {

	public GameObject[] Slots;
	public int CurrentSlot;
	public GameObject CurrentGun;

	void Update () {
		if (Slots == null || CurrentSlot < 0 || CurrentSlot >= Slots.Length) {
			return;
		}
		for (int i = 0; i < Slots.Length; i++) {
			Slots [i].SetActive (i == CurrentSlot);
		}
		CurrentGun = Slots [CurrentSlot];
	}
}
