/*
 * Deals melee damage when this fist's trigger touches a Hitmark whose Health is not the fist
 * owner's plyahealth, which stops a fighter from hitting itself. The damage sent is damage times
 * the Hitmark's DamageMultiplier (for example 20 × 1.5 = 30) and comes with a hit reaction. In
 * Photon mode, the owning client spawns the networked blood effect and sends both calls as
 * buffered RPCs, while every client plays the sound. Offline, everything is applied locally.
 */
using UnityEngine;

public class FistDamage : MonoBehaviour
{

    // Start is called before the first frame update
    public Health plyahealth;
    public AudioClip SFXHit;
    public float damage;
    public GameObject bloodfx;
    public bool photonFist;

    void Start()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Hitmark>() && other.GetComponent<Hitmark>().HealthScript.gameObject != plyahealth.gameObject)
        {
            if (photonFist)
            {
                if (plyahealth.gameObject.GetComponent<PhotonView>().isMine)
                {
                    PhotonNetwork.Instantiate(bloodfx.name, transform.position, transform.rotation, 0);
                }

                AudioSource.PlayClipAtPoint(SFXHit, transform.position, 1.0f);

                // Only the owner's copy sends the RPCs, so one punch is counted once instead of
                // once per client.
                if (other.GetComponent<Hitmark>().HealthScript.alive && plyahealth.gameObject.GetComponent<PhotonView>().isMine)
                {
                    other.GetComponent<Hitmark>().HealthScript.gameObject.GetComponent<PhotonView>().RPC("Takedamage", PhotonTargets.AllBuffered, damage * other.GetComponent<Hitmark>().DamageMultiplier);
                    other.GetComponent<Hitmark>().HealthScript.gameObject.GetComponent<PhotonView>().RPC("TakedamageReact", PhotonTargets.AllBuffered);
                }
            }
            else
            {
                Instantiate(bloodfx, transform.position, transform.rotation);

                AudioSource.PlayClipAtPoint(SFXHit, transform.position, 1.0f);

                if (other.GetComponent<Hitmark>().HealthScript.alive)
                {
                    other.GetComponent<Hitmark>().HealthScript.Takedamage(damage * other.GetComponent<Hitmark>().DamageMultiplier);
                    other.GetComponent<Hitmark>().HealthScript.TakedamageReact();
                }
            }
        }
    }
}
