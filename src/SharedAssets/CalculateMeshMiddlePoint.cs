/*
 * At Start, logs the mean of targetMeshFilter's vertex positions in mesh-local space, then moves
 * this object to TargetMeshLoc; the mean is only logged.
 */
using UnityEngine;

public class CalculateMeshMiddlePoint : MonoBehaviour
{
    public MeshFilter targetMeshFilter;
    public Vector3 TargetMeshLoc;

    private void Start()
    {
        if (targetMeshFilter != null)
        {
            CalculateMiddlePoint();
        }
        else
        {
            Debug.LogError("Target Mesh Filter is not assigned!");
        }

        if(transform.position != TargetMeshLoc)
        transform.position = TargetMeshLoc;
    }

    private void CalculateMiddlePoint()
    {
        Vector3[] vertices = targetMeshFilter.mesh.vertices;

        Vector3 middlePoint = Vector3.zero;
        for (int i = 0; i < vertices.Length; i++)
        {
            middlePoint += vertices[i];
        }

        // With no vertices this is 0/0 and logs NaN.
        middlePoint /= vertices.Length;

        Debug.Log("Middle Point: " + middlePoint);
    }
}
