/*
 * Each frame turns this object to face target with world up, and does nothing while target is
 * null.
 */
using UnityEngine;

public class LookAtTarget : MonoBehaviour
{
    public Transform target;

    void Update()
    {
        if (target != null)
        {
            Vector3 targetPosition = target.position - transform.position;

            transform.rotation = Quaternion.LookRotation(targetPosition, Vector3.up);
        }
    }

}
