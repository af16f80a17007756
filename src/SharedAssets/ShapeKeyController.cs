/*
 * Animates the blend shapes of this object's SkinnedMeshRenderer one at a time. Each weight ramps
 * from 0 to 100 and back to 0, then the next shape takes over, wrapping after the last.
 * shapeKeyValue holds the 0–1 progress and increasing holds its direction.
 */
using UnityEngine;

public class ShapeKeyController : MonoBehaviour
{
    public float cycleSpeed = 1f;

    private SkinnedMeshRenderer skinnedMeshRenderer;
    private Mesh mesh;
    private int currentShapeKeyIndex = 0;
    private float shapeKeyValue = 0f;
    private bool increasing = true;

    void Start()
    {
        skinnedMeshRenderer = GetComponent<SkinnedMeshRenderer>();
        mesh = skinnedMeshRenderer.sharedMesh;

        Debug.Log("Shape Key Count: " + mesh.blendShapeCount);
    }

    void Update()
    {
        // Update the shape key value based on the current time
        skinnedMeshRenderer.SetBlendShapeWeight(currentShapeKeyIndex, shapeKeyValue * 100f);

        // Increase or decrease the shape key value over time
        if (increasing)
        {
            // At cycleSpeed 1, the rise takes about one second and the fall another, so each shape
            // lasts about two seconds.
            shapeKeyValue += Time.deltaTime * cycleSpeed;
            if (shapeKeyValue >= 1f)
            {
                shapeKeyValue = 1f;
                increasing = false;
            }
        }
        else
        {
            shapeKeyValue -= Time.deltaTime * cycleSpeed;
            if (shapeKeyValue <= 0f)
            {
                shapeKeyValue = 0f;
                increasing = true;

                // Move to the next shape key
                currentShapeKeyIndex++;
                // With 3 shapes the index goes 0, 1, 2, 0.
                if (currentShapeKeyIndex >= mesh.blendShapeCount)
                {
                    currentShapeKeyIndex = 0;
                }
            }
        }
    }
}
