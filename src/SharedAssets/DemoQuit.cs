using UnityEngine;

public class DemoQuit : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            // Application.Quit does nothing inside the Unity editor.
            Application.Quit();
            Debug.Log("Quitting Application");
        }
    }
}
