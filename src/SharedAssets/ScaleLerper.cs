/*
 * Cycles localScale through targetScales, easing toward each entry and moving to the next once
 * within 0.001, wrapping to the first. Start begins at index 0 when the list is non-empty.
 * StartScaling restarts from index 0, and StopScaling freezes the scale where it is.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScaleLerper : MonoBehaviour
{
    public float lerpSpeed = 1f;
    public List<Vector3> targetScales = new List<Vector3>();

    private int currentScaleIndex = 0;
    private bool isLerping = false;

    private Vector3 initialScale;
    private Vector3 targetScale;

    private void Start()
    {
        if (targetScales.Count > 0)
        {
            initialScale = transform.localScale;
            targetScale = targetScales[currentScaleIndex];
            isLerping = true;
        }
    }

    private void Update()
    {

            if (isLerping)
            {
                // Smoothly interpolate between the current scale and the target scale.
                float step = lerpSpeed * Time.deltaTime;
                // Each frame closes the fraction lerpSpeed × deltaTime of the remaining gap, so
                // the approach slows near the target; at speed 1 and 60 fps that is about 1/60 per
                // frame. Lerp clamps t, so a fraction of 1 or more snaps straight to the target.
                transform.localScale = Vector3.Lerp(transform.localScale, targetScale, step);

            // Check if very close to the target scale
            if (Vector3.Distance(transform.localScale, targetScale) < 0.001f)
            {
                // Move to the next target scale, wrapping around if necessary
                currentScaleIndex++;
                if (currentScaleIndex >= targetScales.Count)
                {
                    currentScaleIndex = 0;
                }

                targetScale = targetScales[currentScaleIndex];
            }
        }
    }

    public void StartScaling()
    {
        if (targetScales.Count > 0)
        {
            currentScaleIndex = 0;
            targetScale = targetScales[currentScaleIndex];
            isLerping = true;
        }
    }

    public void StopScaling()
    {
        isLerping = false;
    }
}
