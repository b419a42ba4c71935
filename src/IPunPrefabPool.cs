using UnityEngine;


/// <summary>
/// Defines the methods used to instantiate and destroy networked prefabs.
/// </summary>
public interface IPunPrefabPool
{
    /// <summary>
    /// Takes the prefab by string id, not by reference, and places it at the given pose.
    /// </summary>
    GameObject Instantiate(string prefabId, Vector3 position, Quaternion rotation);

    void Destroy(GameObject gameObject);
}
