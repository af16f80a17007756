using UnityEngine;

public class ChangeMaterialAttribute : MonoBehaviour
{
    public string attributeToChange;
    public float startValue;
    public float endValue;
    public float duration = 1f;

    private Material material;
    private float elapsedTime;

    private void Awake()
    {
        // Get the material from the attached renderer
        Renderer renderer = GetComponent<Renderer>();
        if (renderer != null)
        {
            // renderer.material gives this renderer its own instance, so only this object changes.
            material = renderer.material;
        }
        else
        {
            Debug.LogError("ChangeMaterialAttribute script requires a Renderer component!");
            // Disabling stops Update, so material is never null there.
            enabled = false;
        }
    }

    private void Update()
    {
        if (elapsedTime < duration)
        {
            // Calculate the current value using linear interpolation
            float t = elapsedTime / duration;
            // Start 0, end 10 and duration 2 give 2.5 at 0.5 s.
            float currentValue = Mathf.Lerp(startValue, endValue, t);

            // Set the attribute value in the material
            material.SetFloat(attributeToChange, currentValue);

            elapsedTime += Time.deltaTime;
        }
    }
}
