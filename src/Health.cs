using System.Collections;
using SelnoRel;
using UnityEngine;

/// <summary>
/// Health of a player or an enemy. Damage and pickups arrive directly or by RPC. A player tagged
/// "Player" that dies fails the mission, or online (it has a PhotonView) shows its death screen and
/// comes back at RespawnLocation, briefly invincible. An enemy that dies counts once as a kill for
/// a kill-enemies level and for the waves, and is removed.
/// </summary>
public class Health : MonoBehaviour {

	public float health = 100;
	public bool alive = true;
	public bool Invincible;

	public GameObject DeathScreenUI;
	public Transform RespawnLocation;
	public float respawnTime = 5;
	public float invincibleTime = 3;
	public float removeTime = 3;

	private float maxHealth;

	void Awake () {
		maxHealth = health;
	}

	[PunRPC]
	public void Takedamage (float damage) {
		if (!alive || Invincible) {
			return;
		}
		health = Mathf.Max (health - damage, 0);
		HealthDisplay display = GetComponentInChildren<HealthDisplay> ();
		if (display) {
			display.SetValues (health, maxHealth);
		}
		if (health <= 0) {
			alive = false;
			Die ();
		}
	}

	[PunRPC]
	public void TakedamageReact () {
		Animator anim = GetComponent<Animator> ();
		if (alive && anim) {
			anim.SetTrigger ("Hit");
		}
	}

	[PunRPC]
	public void HealthGenerate () {
		if (alive) {
			health = maxHealth;
		}
	}

	void Die () {
		if (!CompareTag ("Player")) {
			if (LevelHandler.instance && LevelHandler.instance.isKillEnemies) {
				LevelHandler.instance.UpdateEnemyKillCount (false);
			}
			WavesManager waves = FindObjectOfType<WavesManager> ();
			if (waves) {
				waves.OnEnemyDead ();
			}
			Destroy (gameObject, removeTime);
		} else if (GetComponent<PhotonView> ()) {
			StartCoroutine (Respawn ());
		} else if (GameController.Instance) {
			GameController.Instance.OnMissionFailed ();
		}
	}

	IEnumerator Respawn () {
		if (DeathScreenUI) {
			DeathScreenUI.SetActive (true);
		}
		yield return new WaitForSeconds (respawnTime);
		if (RespawnLocation) {
			transform.position = RespawnLocation.position;
		}
		if (DeathScreenUI) {
			DeathScreenUI.SetActive (false);
		}
		health = maxHealth;
		alive = true;
		Invincible = true;
		yield return new WaitForSeconds (invincibleTime);
		Invincible = false;
	}
}
