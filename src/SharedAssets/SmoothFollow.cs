using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
    public Transform target;
    public float followSpeed = 5f;
    public Vector3 offset = Vector3.zero;

    void Update()
    {
        if (target == null)
        {
            Debug.LogWarning("No target assigned to the SmoothFollowWithOffset script.");
            return;
        }

        // Calculate the target position with offset
        Vector3 targetPosition = target.position + offset;

        // Smoothly follow the target's position with offset using Lerp
        Vector3 newPosition = Vector3.Lerp(transform.position, targetPosition, followSpeed * Time.deltaTime);

        // Apply the new position
        transform.position = newPosition;
    }
}
