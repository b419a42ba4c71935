using UnityEngine;

/// <summary>
/// Automatically sets the particle system's loop property to false to stop the effect after a set duration.
/// </summary>
[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoStopLoopedEffect : MonoBehaviour
{
    float timeLeft;

    ///<summary>Time in seconds until the effect is stopped.</summary>
    public float effectDuration = 2.5f;

    private void OnEnable()
    {
		timeLeft = effectDuration;
    }

    void Update()
    {
        // Counts down only while positive, so the stop runs once per enable, and never when the
        // duration is zero or less.
        if (timeLeft > 0)
        {
            timeLeft -= Time.deltaTime;
            if (timeLeft <= 0)
            {
                // Stop(true) also stops child particle systems.
                gameObject.GetComponent<ParticleSystem>().Stop(true);

                //If the CFX_Demo_Translate script is used, disable it when the effect stops
                CFX_Demo_Translate trans = gameObject.GetComponent<CFX_Demo_Translate>();
                if (trans != null) trans.enabled = false;
            }
        }
    }
}
