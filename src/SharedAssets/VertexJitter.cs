/*
 * Each frame offsets every vertex of this object's mesh randomly from the vertices captured at
 * Start, with the offset range swelling and shrinking on a sine of time. Every resetInterval
 * seconds it restores the original vertices and recalculates normals and bounds.
 */
using UnityEngine;

public class VertexJitter : MonoBehaviour
{
    public float cycleSpeed = 1f;
    public float jitterAmount = 0.1f;
    public float resetInterval = 5f;

    private Vector3[] originalVertices;
    private MeshFilter meshFilter;
    private float timer;

    private void Start()
    {
        meshFilter = GetComponent<MeshFilter>();
        originalVertices = meshFilter.mesh.vertices;
    }

    private void Update()
    {
        // Calculate the cycled jitter amount using sine function
        float cycledJitterAmount = Mathf.Sin(Time.time * cycleSpeed );

        // Jitter the vertices
        Vector3[] jitteredVertices = meshFilter.mesh.vertices;
        for (int i = 0; i < jitteredVertices.Length; i++)
        {
            // The range is jitterAmount × sin, so with jitterAmount 0.1 it peaks at ±0.1 and
            // shrinks to zero where the sine crosses 0.
            float jitter = cycledJitterAmount * jitterAmount;
            // Indexing originalVertices requires the mesh to keep its Start-time vertex count.
            jitteredVertices[i] = originalVertices[i] + new Vector3(Random.Range(-jitter, jitter), Random.Range(-jitter, jitter), Random.Range(-jitter, jitter));
        }
        meshFilter.mesh.vertices = jitteredVertices;

        // Reset the vertices after a certain interval
        timer += Time.deltaTime;
        if (timer >= resetInterval)
        {
            meshFilter.mesh.vertices = originalVertices;
            meshFilter.mesh.RecalculateNormals();
            meshFilter.mesh.RecalculateBounds();
            timer = 0f;
        }
    }
}
