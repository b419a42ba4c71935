/*
 * While enabled, this sets the object's scale to 0.6 every 0.8 seconds, and disabling cancels the
 * repeat.
 */
using UnityEngine;

public class WarningAnimationController : MonoBehaviour
{
    private void OnEnable ()
    {
        InvokeRepeating("animate",0.8f, 0.8f);
    }

    private void animate ()
    {
        transform.localScale = new Vector3(0.6f, 0.6f , 0.6f);
        
    }

    private void OnDisable ()
    {
        CancelInvoke();
    }
}
