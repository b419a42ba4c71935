/*
 * Drives a car's damage state every frame: the burnt or default skin follows Exploded, fire shows
 * once health drops below 50, and below 0 the car explodes once. With a PhotonView, only the
 * master client starts the explosion, through an RPC that runs on every client; without one, the
 * effect is spawned locally.
 */
using UnityEngine;

public class CarHealth : MonoBehaviour {

	public float health;

	public bool Exploded;

	public GameObject Fire;

	public GameObject Emission;

	public Transform SpawnPosition;

	public Transform DefaultSkin;

	public Transform BurntSkin;

	// Update is called once per frame
	void Update () {

		if (Exploded) {
			BurntSkin.gameObject.SetActive (true);
			DefaultSkin.gameObject.SetActive (false);
		} else {
			BurntSkin.gameObject.SetActive (false);
			DefaultSkin.gameObject.SetActive (true);
		}


		if (health < 50) 
		{
			Fire.SetActive (true);

			// Checking Exploded keeps the explosion from repeating. A health of exactly 0 keeps
			// the fire burning but does not explode the car.
			if (health < 0 && !Exploded) 
			{
				if (GetComponent<PhotonView> ()) 
				{
					if (PhotonNetwork.isMasterClient) 
					{
						// AllBuffered also replays this call to clients who join later, so they
						// see the car as exploded.
						GetComponent<PhotonView> ().RPC ("EmitExplosion", PhotonTargets.AllBuffered);
					}
				}
				else
				{
					Instantiate (Emission, SpawnPosition.position, SpawnPosition.rotation);
					Exploded = true;
				}
			}
		}

	}


	[PunRPC] 
	public void Takedamage(float damage) 
	{
		health -= damage;
	}

	[PunRPC]
	public void EmitExplosion()
	{
		if (PhotonNetwork.isMasterClient) {
			// Only the master spawns the networked effect, so the room gets one copy, but every
			// client marks the car as exploded.
			PhotonNetwork.Instantiate (Emission.name, SpawnPosition.position, SpawnPosition.rotation, 0);
		}

		Exploded = true;
	}
}
