/*
 * Samples the main camera's view five times at Start and stores the mean red, green and blue in
 * averagedColor. Each sample renders the camera into a 1×1 RenderTexture, reads that single pixel
 * into a Texture2D, and then sends the camera's output back to the screen.
 */
using UnityEngine;

public class ColorCapture : MonoBehaviour
{
    public Color averagedColor;

    private void Start()
    {
        CaptureAndAverageColors();
    }

    private void CaptureAndAverageColors()
    {
        int numSamples = 5;
        float totalRed = 0f;
        float totalGreen = 0f;
        float totalBlue = 0f;

        for (int i = 0; i < numSamples; i++)
        {
            Color capturedColor = CaptureColorFromScreen(Random.insideUnitCircle);
            totalRed += capturedColor.r;
            totalGreen += capturedColor.g;
            totalBlue += capturedColor.b;
        }

        float averagedRed = totalRed / numSamples;
        float averagedGreen = totalGreen / numSamples;
        float averagedBlue = totalBlue / numSamples;

        // The three-argument Color constructor leaves alpha at 1.
        averagedColor = new Color(averagedRed, averagedGreen, averagedBlue);

        Debug.Log("Averaged Color: " + averagedColor);
    }

    private Color CaptureColorFromScreen(Vector2 screenPosition)
    {
        RenderTexture renderTexture = new RenderTexture(1, 1, 0);
        Camera camera = Camera.main;
        camera.targetTexture = renderTexture;
        camera.Render();

        RenderTexture.active = renderTexture;
        Texture2D tex = new Texture2D(1, 1);
        // ReadPixels copies from RenderTexture.active, which is why that is set first.
        tex.ReadPixels(new Rect(0, 0, 1, 1), 0, 0);
        tex.Apply();

        camera.targetTexture = null;

        return tex.GetPixel(0, 0);
    }
}
