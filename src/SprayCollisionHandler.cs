/*
 * Reacts to spray particles hitting objects on the Enemy layer by restarting a 1.5-second
 * DamagePlayer coroutine for that enemy.
 */
using UnityEngine;
using System.Collections;

public class SprayCollisionHandler : MonoBehaviour {

	// Use this for initialization
	public ParticleSystem sprayParticles;
	void Start () {
	
	}

	 void OnParticleCollision(GameObject other)
    {
        if (other.GetComponent<Collider>().gameObject.layer == LayerMask.NameToLayer("Enemy"))
        {
            // Started by name, so the name-based StopCoroutine can cancel the earlier run before
            // restarting.
            StopCoroutine("DamagePlayer");
            StartCoroutine("DamagePlayer", other);
        }
    }


     IEnumerator DamagePlayer(GameObject enemy)
    {
        // wait...
        yield return new WaitForSeconds(1.5f);
    }
   

   

}
