using UnityEngine;

public class Hang_Test : MonoBehaviour
{
    public GameObject HangedPrefab;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void Hang_Enemy()
    {
        // Hides this object before the hanged prefab appears at the same position, so only one
        // copy is ever visible.
        gameObject.SetActive(false);
        Instantiate(HangedPrefab, this.transform.position, this.transform.localRotation);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
