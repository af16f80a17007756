/*
 * Once Cycle is set, shows the objects in objectsToShow one at a time and sets the Chromanaut
 * Animator's ButtonPress flag before each swap. Start hides every object, so only the coroutine
 * makes them visible. After MaxSwitches swaps it triggers the Outro animation, destroys itself and
 * the Environments object, and activates OutroRef.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Env_ObjectCycler : MonoBehaviour
{
    public float MinRandomness = 1f;
    public float MaxRandomness = 2f;

    public int MaxSwitches;
    public int Switches;

    public bool Cycle;
    private int currentIndex;
    public GameObject[] objectsToShow;

    private Coroutine cycleCoroutine;

    public GameObject OutroRef = null;
    void Start()
    {
        // Disable all the objects at the start
        foreach (var obj in objectsToShow)
        {
            obj.SetActive(false);
        }
    }

    private float LastTime = 0;

    void Update()
    {
        if (Cycle == true)
        {
            // Clearing Cycle at once stops the next frame from starting a second coroutine;
            // setting Cycle again later would start another one.
            cycleCoroutine = StartCoroutine(CycleObjects());
            Cycle = false;
        }
    }

    


    System.Collections.IEnumerator CycleObjects()
    {
        while (true)
        {
            // Set the previous object's rendering off
            if (currentIndex > 0)
            {
                // Hides the previous entry; after a wrap to index 0, the last entry was already
                // hidden at the end of the previous pass.
                objectsToShow[currentIndex - 1].SetActive(false);
            }

            // Set the current object's rendering on
            objectsToShow[currentIndex].SetActive(true);

            yield return new WaitForSeconds(Random.Range(MinRandomness, MaxRandomness));

            GameObject chromanaut = GameObject.Find("Chromanaut");
            chromanaut.GetComponent<Animator>().SetBool("ButtonPress", true);

            yield return new WaitForSeconds(0.5f);

            // Set the current object's rendering off
            objectsToShow[currentIndex].SetActive(false);

            // Move to the next object, wrapping around if necessary
            currentIndex = (currentIndex + 1) % objectsToShow.Length;

            Switches += 1;

            // Switches counts completed shows, so with two objects and MaxSwitches 3 the order is
            // 0, 1, 0, then the outro; OutroRef must be assigned.
            if (Switches >= MaxSwitches)
            {
                chromanaut.GetComponent<Animator>().SetBool("Outro", true);

                StopCycling();

                Destroy(this.gameObject);
                Destroy(GameObject.Find("Environments"));
                OutroRef.SetActive(true);
            }

            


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
