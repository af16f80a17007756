using UnityEngine;

public class ConstantMovement : MonoBehaviour
{
    public float Speed;
    // Update is called once per frame
    void Update()
    {
        // Moves along world Z at Speed units per second.
        transform.position += new Vector3(0, 0, Speed) * Time.deltaTime;
    }
}
