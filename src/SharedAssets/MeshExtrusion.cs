using UnityEngine;

public class MeshExtrusion : MonoBehaviour
{
    public float extrusionDistance = 1f;

    private void Start()
    {
        // Get the mesh component of the object
        MeshFilter meshFilter = GetComponent<MeshFilter>();
        if (meshFilter == null)
        {
            meshFilter = gameObject.AddComponent<MeshFilter>();
        }

        // Copy the vertices and move them along their normals
        Mesh extrudedMesh = meshFilter.mesh;
        Vector3[] vertices = extrudedMesh.vertices;
        // The first half holds the original vertices; the second half holds copies pushed along
        // their normals.
        Vector3[] extrudedVertices = new Vector3[vertices.Length * 2];
        System.Array.Copy(vertices, extrudedVertices, vertices.Length);
        for (int i = 0; i < vertices.Length; i++)
        {
            extrudedVertices[i + vertices.Length] = vertices[i] + extrudedMesh.normals[i] * extrusionDistance;
        }

        // Create new triangles to connect the original and extruded meshes
        int[] triangles = extrudedMesh.triangles;
        // Each triangle needs 3 original indices, 3 cap indices and 18 side indices (3 edges times
        // 6), so 8 times the original count.
        int[] extrudedTriangles = new int[triangles.Length * 8];
        System.Array.Copy(triangles, extrudedTriangles, triangles.Length);
        for (int i = 0; i < triangles.Length; i += 3)
        {
            int v0 = triangles[i];
            int v1 = triangles[i + 1];
            int v2 = triangles[i + 2];

            // Calculate new triangle indices for extruded mesh
            int baseIndex = vertices.Length;
            extrudedTriangles[i + triangles.Length] = v0 + baseIndex;
            // v1 and v2 are swapped to reverse the winding, so the cap faces the opposite way.
            extrudedTriangles[i + triangles.Length + 1] = v2 + baseIndex;
            extrudedTriangles[i + triangles.Length + 2] = v1 + baseIndex;

            // Two side triangles join each edge to its extruded copy
            int[] corners = { v0, v1, v2, v0 };
            for (int j = 0; j < 3; j++)
            {
                // With triangles.Length 6, i = 3 and j = 1, side = 12 + 24 = 36.
                int side = triangles.Length * 2 + (i + j) * 6;
                extrudedTriangles[side] = corners[j];
                extrudedTriangles[side + 1] = corners[j + 1] + baseIndex;
                extrudedTriangles[side + 2] = corners[j + 1];
                extrudedTriangles[side + 3] = corners[j];
                extrudedTriangles[side + 4] = corners[j] + baseIndex;
                extrudedTriangles[side + 5] = corners[j + 1] + baseIndex;
            }
        }

        // Assign the modified vertices and triangles to the mesh
        extrudedMesh.vertices = extrudedVertices;
        extrudedMesh.triangles = extrudedTriangles;
        // New vertices and faces invalidate the old normals and bounds.
        extrudedMesh.RecalculateNormals();
        extrudedMesh.RecalculateBounds();
    }
}
