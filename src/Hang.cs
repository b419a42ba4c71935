/*
 * Swaps an enemy for its hanged version when Hang_Enemy is called; the Player collision handlers
 * only check the flags.
 */
using UnityEngine;

public class Hang : MonoBehaviour {

    [HideInInspector]
    public bool isDie=false;
    public InputControl inPut;
    public GameObject HangedPrefab;
    public bool CanHang = true;

	// Use this for initialization
	void Start () {
    
	}
    void OnCollisionEnter(Collision col)
    {
        if (col.collider.gameObject.CompareTag("Player"))
        {

            if(isDie & CanHang)
            {
            }
        }
    }

    void OnCollisionExit(Collision col)
    {
        if (col.collider.gameObject.CompareTag("Player") && isDie)
        {
        }
    }
/// <summary>
/// Runs to the end after deactivation, so the HangedPrefab copy appears at this object's position
/// and local rotation.
/// </summary>
public void Hang_Enemy()
{
	gameObject.SetActive(false);
	Instantiate(HangedPrefab,transform.position,transform.localRotation);
}

}
