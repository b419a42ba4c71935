using UnityEngine;

/// <summary>
/// Ammunition of one gun: rounds left and spare magazines. Restocking refills both to what the gun
/// started with.
/// </summary>
public class WeaponInfo : MonoBehaviour {

	public int AmmoLeft = 30;
	public int megazine = 3;

	private int fullAmmo;
	private int fullMegazine;

	void Awake () {
		fullAmmo = AmmoLeft;
		fullMegazine = megazine;
	}

	[PunRPC]
	public void Restock () {
		AmmoLeft = fullAmmo;
		megazine = fullMegazine;
	}
}
