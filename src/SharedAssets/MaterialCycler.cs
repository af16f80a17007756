/*
 * Steps this object's material through materialList in order, waiting a random time between swaps
 * and wrapping to the start. Start applies the first entry, and an empty list starts nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MaterialCycler : MonoBehaviour
{
    public List<Material> materialList;
    public float minPauseTime = 1f;
    public float maxPauseTime = 3f;

    private Renderer objectRenderer;
    private int currentMaterialIndex = 0;
    private Coroutine materialSwitchCoroutine;

    void Start()
    {
        objectRenderer = GetComponent<Renderer>();

        if (materialList.Count > 0)
        {
            // Start the material switching coroutine
            objectRenderer.material = materialList[currentMaterialIndex];
            materialSwitchCoroutine = StartCoroutine(SwitchMaterials());
        }
        else
        {
            Debug.LogWarning("Material list is empty!");
        }
    }

    System.Collections.IEnumerator SwitchMaterials()
    {
        // Runs only while this object is active; Unity halts the coroutine if the object is
        // deactivated or destroyed.
        while (true)
        {
            // Wait for a random pause time before switching the material
            yield return new WaitForSeconds(Random.Range(minPauseTime, maxPauseTime));

            // Switch the material
            currentMaterialIndex = (currentMaterialIndex + 1) % materialList.Count;
            // With minPauseTime 1 and maxPauseTime 3, each material stays for 1 to 3 seconds; with
            // 3 materials, index 2 wraps to 0.
            objectRenderer.material = materialList[currentMaterialIndex];
        }
    }
}
