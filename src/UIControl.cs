/*
 * Copies the player's state onto the HUD every frame. The health slider follows Health.health, the
 * ammo and magazine text follow the current gun's WeaponInfo while a gun is held, and the
 * crosshair shows only while aiming. The HUD references are assigned from outside, as
 * GlobalNetworkControl.Spawn does. GotAKill plays the kill sound.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class UIControl : MonoBehaviour {

	private AnimStates AS_Script;
	private Health Health_Script;
	private WeaponControl WPC;

	public Transform Crosshair;
	public Slider Health;
	public Text Ammo;
	public Text Magazine;

	public AudioSource AudioSFX;
	[Header("UI AudioClips")]
	public AudioClip GotKill;

	void Awake()
	{

		AS_Script = GetComponent<AnimStates> ();
		Health_Script = GetComponent<Health> ();
		WPC = GetComponent<WeaponControl> ();

	}

	void Update () {

		Health.value = Health_Script.health;

		if (WPC.CurrentGun != null) {
			Ammo.text = WPC.CurrentGun.GetComponent<WeaponInfo> ().AmmoLeft.ToString ();
			Magazine.text = WPC.CurrentGun.GetComponent<WeaponInfo> ().megazine.ToString ();
		}

		if (AS_Script.Aiming) 
		{
			Crosshair.gameObject.SetActive (true);
		} 
		else 
		{
			Crosshair.gameObject.SetActive (false);
		}
	}

	public void GotAKill()
	{
		AudioSFX.PlayOneShot(GotKill);
	}
}
