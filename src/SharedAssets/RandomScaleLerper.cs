using UnityEngine;

public class RandomScaleLerper : MonoBehaviour
{
    public float minScale = 0.5f;
    public float maxScale = 2f;
    public float lerpSpeed = 1f;
    public bool isLerping = false;

    private Vector3 initialScale;
    private Vector3 targetScale;

    private void Start()
    {
        initialScale = transform.localScale;
    }

    private void Update()
    {
        if (isLerping)
        {
            // Smoothly interpolate between the current scale and the target scale.
            float step = lerpSpeed * Time.deltaTime;
            // Each frame closes a fixed fraction of the gap. With a step of 0.016, that is 1.6
            // percent. The scale never quite arrives, hence the 0.001 threshold.
            transform.localScale = Vector3.Lerp(transform.localScale, targetScale, step);

            // Check if very close to the target scale
            if (Vector3.Distance(transform.localScale, targetScale) < 0.001f)
            {
                // Generate a new random target scale
                GenerateNextScale();
            }
        }
    }

    public void StartScaling()
    {
        // The target is set before lerping starts, so the first frame already has a fresh target.
        GenerateNextScale();
        isLerping = true;
    }

    public void StopScaling()
    {
        isLerping = false;
    }

    private void GenerateNextScale()
    {
        // Generate a random scale within the specified range.
        float randomScale = Random.Range(minScale, maxScale);
        // Relative to the scale at Start: (1,2,1) times 1.5 gives (1.5,3,1.5).
        targetScale = initialScale * randomScale;
    }
}
