using UnityEngine;

/// <summary>
/// Copies the owner's weapon slot, animation values, invincibility and fire flag onto remote copies
/// of the player.
/// </summary>
public class PlayerNetworkControl : Photon.MonoBehaviour {


	//Animation Control
	public AnimStates AS_Scripts;

	//Other Control Script
	private CoverSystemControl CSC;
	private ParkourDetecter PDS;
	private UIControl UIC;
	private WeaponControl WCL;
	private GlobalVars GVS;
	private Health HTH;
	private Limiter LMR;

	//Slot is the weaponslot equipped
	private int slot;

	//Sycronized values
	private bool SycAllowFire;

	private float SycSpeed;
	private float SycDir;
	private float SycTurn;

	private bool SycInvincible;

	//Update Control Script
	void Awake()
	{
		CSC = GetComponent<CoverSystemControl> ();
		PDS = GetComponent<ParkourDetecter> ();
		UIC = GetComponent<UIControl> ();
		WCL = GetComponent<WeaponControl> ();
		GVS = GetComponent<GlobalVars> ();
		HTH = GetComponent<Health> ();
		LMR = GetComponent<Limiter> ();
	}

	//Update is called once per frame
	void Update () 
	{
		//If character is not mine
		if (!GetComponent<PhotonView> ().isMine) {

			//Disable Scripts not needed
			CSC.enabled = false;
			PDS.enabled = false;
			UIC.enabled = false;
			GVS.enabled = false;
			LMR.enabled = false;

			//Synchronize it
			WCL.CurrentSlot = slot;
			AS_Scripts.Speed = SycSpeed;
			AS_Scripts.Direction = SycDir;
			AS_Scripts.Turn = SycTurn;
			HTH.Invincible = SycInvincible;
			AS_Scripts.allowFire = SycAllowFire;

		  // If character is mine
		} else {

			//Enable Scripts needed
			CSC.enabled = true;
			PDS.enabled = true;
			UIC.enabled = true;
			GVS.enabled = true;
			LMR.enabled = true;

			//Find out the client's values and sent it to servers
			slot = WCL.CurrentSlot;
			SycSpeed = AS_Scripts.Speed;
			SycDir = AS_Scripts.Direction;
			SycTurn = AS_Scripts.Turn;
			SycInvincible = HTH.Invincible;
			SycAllowFire = AS_Scripts.allowFire;
		}
	}

	//Synchronize the values
	private void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info) 
	{
		if (stream.isWriting)
		{
			// The order int, three floats, two bools must match the reads below, or the casts
			// fail.
			stream.SendNext(WCL.CurrentSlot);
			stream.SendNext(AS_Scripts.Speed);
			stream.SendNext(AS_Scripts.Direction);
			stream.SendNext(AS_Scripts.Turn);
			stream.SendNext(HTH.Invincible);

			stream.SendNext (AS_Scripts.allowFire);
		}

		if (stream.isReading)
		{
			slot = (int)stream.ReceiveNext ();
			SycSpeed = (float)stream.ReceiveNext ();
			SycDir = (float)stream.ReceiveNext ();
			SycTurn = (float)stream.ReceiveNext ();
			SycInvincible = (bool)stream.ReceiveNext ();

			SycAllowFire = (bool)stream.ReceiveNext ();
		}
	}
}
