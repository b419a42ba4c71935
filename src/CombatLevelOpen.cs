using UnityEngine;

public class CombatLevelOpen : MonoBehaviour
{
    public Animator GateAnim;
    public bool GateOpen;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        GateAnim.SetBool("Open", GateOpen);
    }

    private void OnTriggerStay(Collider other) 
    {
        if(other.gameObject.tag=="Player")
        {
            GateOpen = true;
        }    
    }

    /// <summary>
    /// Any player leaving clears the flag, even with another still inside, until OnTriggerStay sets
    /// it again.
    /// </summary>
    private void OnTriggerExit(Collider other) 
    {
        if(other.gameObject.tag=="Player")
        {
            GateOpen = false;
        }    
    }
}
