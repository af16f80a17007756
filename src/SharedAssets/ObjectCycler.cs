using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObjectCycler : MonoBehaviour
{
    public float MinRandomness = 1f;
    public float MaxRandomness = 2f;

    public bool Cycle;
    private int currentIndex;
    public GameObject[] objectsToShow;

    private Coroutine cycleCoroutine;

    void Start()
    {
        // Disable all the objects at the start
        foreach (var obj in objectsToShow)
        {
            obj.SetActive(false);
        }
    }

    /// <summary>
    /// OnEnable runs before Start, and the coroutine runs at once up to its first wait.
    /// </summary>
    void OnEnable()
    {
        // Start cycling objects when this script is enabled
        cycleCoroutine = StartCoroutine(CycleObjects());
    }

    /// <summary>
    /// currentIndex is kept, so re-enabling resumes at the same object.
    /// </summary>
    void OnDisable()
    {
        // Stop the cycling when this script is disabled
        StopCycling();
    }

    System.Collections.IEnumerator CycleObjects()
    {
        while (true)
        {
            // Set the previous object's rendering off
            if (currentIndex > 0)
            {
                // Index 0 has no earlier object to hide.
                objectsToShow[currentIndex - 1].SetActive(false);
            }

            // Set the current object's rendering on
            objectsToShow[currentIndex].SetActive(true);

            yield return new WaitForSeconds(Random.Range(MinRandomness, MaxRandomness));
            // Set the current object's rendering off
            objectsToShow[currentIndex].SetActive(false);

            // Move to the next object, wrapping around if necessary
            currentIndex = (currentIndex + 1) % objectsToShow.Length;
        }
    }

    public void StopCycling()
    {
        if (cycleCoroutine != null)
        {
            StopCoroutine(cycleCoroutine);
        }
    }
}
