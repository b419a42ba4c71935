/*
 * Spins the object by RotateVector degrees per second until LifeTime seconds pass. Each time it is
 * enabled again, the rotation and timer reset.
 */
using UnityEngine;

public class RFX4_RotateAround : MonoBehaviour
{
    public Vector3 Offset = Vector3.forward;
    public Vector3 RotateVector = Vector3.forward;
    public float LifeTime = 1.0f;

    private Transform t;
    private float currentTime;
    private Quaternion rotation;

    void Start()
    {
        t = transform;
        rotation = t.rotation;
    }

    void OnEnable()
    {
        currentTime = 0.0f;
        // On the first enable OnEnable runs before Start, so t is still null here.
        if (t != null)
        {
            t.rotation = rotation;
        }
    }

    void Update()
    {
        // A LifeTime at or below 0.0001 disables the limit, so the object spins forever.
        if (currentTime >= LifeTime && LifeTime > 0.0001f)
            return;
        currentTime += Time.deltaTime;

        t.Rotate(RotateVector*Time.deltaTime);
    }
}
