/*
 * Applies an explosion when something enters its trigger. A collider with Health takes 500 damage,
 * through a buffered RPC if it has a PhotonView and directly otherwise. Every Rigidbody within
 * radius is then pushed away from this object's position.
 */
using UnityEngine;

public class ExplosionDeath : MonoBehaviour
{
    public float radius = 5.0f;
    public float power = 10000000;
    public float upwardsModifier;
    public ForceMode forcemode;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.GetComponent<Health>())
        {

            if (other.gameObject.GetComponent<PhotonView>())
            {
                other.gameObject.GetComponent<PhotonView>().RPC("Takedamage", PhotonTargets.AllBuffered,500.0f);
            }
            else
            {
                other.gameObject.GetComponent<Health>().Takedamage(500);
            }
        }

        // The sphere query runs once per entering collider, so two colliders entering push nearby
        // bodies twice.
        foreach (Collider hit in Physics.OverlapSphere(transform.position, radius))
        {
            if (hit.GetComponent<Rigidbody>())
            {
                hit.GetComponent<Rigidbody>().AddExplosionForce(power, transform.position, radius, upwardsModifier, forcemode);
            }
        }
    }
}
