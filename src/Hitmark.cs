using UnityEngine;

/// <summary>
/// Marks a hittable collider, linking it to the Health it damages and that zone's damage scale.
/// </summary>
public class Hitmark : MonoBehaviour
{
    public Health HealthScript;
    public float DamageMultiplier;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
