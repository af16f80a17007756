using UnityEngine;

public class MeshSurfaceMovement : MonoBehaviour
{
    public GameObject[] objectsToMove;
    public float movementSpeed = 1f;
    public float noiseScale = 1f;
    public float noiseSpeed = 1f;

    private Mesh mesh;

    private void Start()
    {
        mesh = GetComponent<MeshFilter>().mesh;

        foreach (GameObject obj in objectsToMove)
        {
            // Add necessary components to each object
            Rigidbody rb = obj.AddComponent<Rigidbody>();
            // Kinematic, so physics never moves these objects; only this script does.
            rb.isKinematic = true;

            MeshCollider meshCollider = obj.AddComponent<MeshCollider>();
            // Each object needs its own MeshFilter.
            meshCollider.sharedMesh = obj.GetComponent<MeshFilter>().sharedMesh;

            // Set the object as a child of the parent object
            obj.transform.parent = transform;
        }
    }

    private void Update()
    {
        foreach (GameObject obj in objectsToMove)
        {
            // Apply noise to the object's movement
            float noiseOffset = Time.time * noiseSpeed;
            Vector3 targetPosition = GetMeshSurfacePosition(obj.transform.localPosition, noiseOffset);

            // Move the object towards the target position
            obj.transform.localPosition = Vector3.MoveTowards(obj.transform.localPosition, targetPosition, movementSpeed * Time.deltaTime);
        }
    }

    private Vector3 GetMeshSurfacePosition(Vector3 localPosition, float noiseOffset)
    {
        // Calculate the UV coordinates of the object's local position
        Vector2 uv = new Vector2(Mathf.InverseLerp(mesh.bounds.min.x, mesh.bounds.max.x, localPosition.x), Mathf.InverseLerp(mesh.bounds.min.y, mesh.bounds.max.y, localPosition.y));

        // Calculate the noise value based on the UV coordinates
        float noiseValue = Mathf.PerlinNoise(uv.x * noiseScale, uv.y * noiseScale + noiseOffset);

        // Calculate the target position based on the noise value, from the surface under the object
        Vector3 normal = mesh.normals[0];
        // Projects onto the plane through the bounds centre, then lifts along the normal by the
        // noise value.
        localPosition -= normal * Vector3.Dot(localPosition - mesh.bounds.center, normal);
        localPosition += normal * noiseValue;

        return localPosition;
    }
}
