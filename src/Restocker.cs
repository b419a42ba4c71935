/*
 * Restocks a player standing in its trigger. The behavior depends on TypeOfRestalk and on whether
 * the player has a PhotonView. Bullet stock needs Interact to be pressed and refills the current
 * gun, through a buffered RPC on the gun's PhotonView when networked. Med stock heals on contact
 * through HealthGenerate and then deactivates the pickup. Offline, a bullet pickup also
 * deactivates after one use.
 */
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine;

public enum TypeStock
    {
        Bullet, Med
    }

public class Restocker : MonoBehaviour
{
    public TypeStock TypeOfRestalk;
    public AudioClip Restalked;
    // Start is called before the first frame update
    void Start()
    {
        

    }

    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            if(other.gameObject.GetComponent<PhotonView>())
            {
                if(TypeOfRestalk == TypeStock.Bullet)
                {
                    // GetButtonDown is true only on the frame of the press, so holding Interact
                    // restocks once per press rather than every physics step.
                    if (CrossPlatformInputManager.GetButtonDown("Interact"))
                    {
                        other.GetComponent<WeaponControl>().CurrentGun.GetComponent<PhotonView>().RPC("Restock", PhotonTargets.AllBuffered);

                        AudioSource.PlayClipAtPoint(Restalked, transform.position, 0.9f);
                    }
                }
                else
                {
                    other.gameObject.GetComponent<PhotonView>().RPC("HealthGenerate",PhotonTargets.AllBuffered);
                    // Deactivating the pickup removes its trigger, so OnTriggerStay stops firing
                    // and the heal is sent once.
                    this.gameObject.SetActive(false);
                }
            }
            else
            {
                if(TypeOfRestalk == TypeStock.Bullet)
                {
                    if (CrossPlatformInputManager.GetButtonDown("Interact"))
                    {
                        other.GetComponent<WeaponControl>().CurrentGun.GetComponent<WeaponInfo>().Restock();

                        AudioSource.PlayClipAtPoint(Restalked, transform.position, 1.0f);
                        this.gameObject.SetActive(false);
                    }
                }
                else
                {
                    AudioSource.PlayClipAtPoint(Restalked, transform.position, 1.0f);
                    other.GetComponent<Health>().HealthGenerate();

                    this.gameObject.SetActive(false);
                }
            }
        }
    }
}
