using UnityEngine;

public class DestroyObjectInSeconds : MonoBehaviour
{
    public float destroyDelay = 3f; // Delay in seconds before destroying the object.
    public GameObject objectToDestroy;
    void Start()
    {
        // Check if an object to destroy is assigned. If not, destroy the current object.
        if (objectToDestroy == null)
        {
            // The delay counts from Start. With no target set, this object is destroyed instead.
            Destroy(this.gameObject, destroyDelay);
        }
        else
        {
            Destroy(objectToDestroy, destroyDelay);
        }
    }
}
