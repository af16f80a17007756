using UnityEngine;

public class MoveAlongSurface : MonoBehaviour
{
    public Transform target;
    public float moveSpeed = 1f;

    private void Update()
    {
        if (target == null)
        {
            return;
        }

        RaycastHit hit;
        // Without a hit below, the target does not move.
        if (Physics.Raycast(target.position, -target.up, out hit))
        {
            // Calculate the direction to move along the surface
            Vector3 moveDirection = Vector3.Cross(target.right, hit.normal);

            // Move the target along the surface
            target.Translate(moveDirection * moveSpeed * Time.deltaTime, Space.World);
        }
    }
}
