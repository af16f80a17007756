/*
 * Moves the _AlphaCutoff float on this object's material toward 10 while FadeOut is false, and
 * toward -10 once it is set, then quits the application on arrival.
 */
using UnityEngine;

public class CameraFadeInOut : MonoBehaviour
{
    public bool FadeOut;
    Renderer objectRenderer;
    // Start is called before the first frame update
    void Start()
    {
       objectRenderer = gameObject.GetComponent<Renderer>();
    }

    // Update is called once per frame
    void Update()
    {
        if(FadeOut == false)
        objectRenderer.material.SetFloat("_AlphaCutoff", Mathf.MoveTowards(objectRenderer.material.GetFloat("_AlphaCutoff"), 10, 3 * Time.deltaTime)); 
        
        if (FadeOut == true)
        {
            objectRenderer.material.SetFloat("_AlphaCutoff", Mathf.MoveTowards(objectRenderer.material.GetFloat("_AlphaCutoff"), -10, 4 * Time.deltaTime));

            // MoveTowards returns the target exactly once it is within one step, so equality is
            // reached; from 10 at 4 per second this takes 5 seconds.
            if(objectRenderer.material.GetFloat("_AlphaCutoff") == -10)
            {    
                Debug.Log("quitting");
                Application.Quit();
            }
        }
    }
}
