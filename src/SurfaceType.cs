using UnityEngine;

public enum Surface
{
    Concrete,Grass,Metal,Mud,Sand,Water,Wood
}
/// <summary>
/// Holds the surface kind set in the inspector. It has no behaviour of its own.
/// </summary>
public class SurfaceType : MonoBehaviour
{
    public Surface TypeOfSurface;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
