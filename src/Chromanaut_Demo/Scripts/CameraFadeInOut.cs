using UnityEngine;

public class CameraFadeInOut : MonoBehaviour
{
    public bool FadeOut;
    Renderer getMaterial;
    // Start is called before the first frame update
    void Start()
    {
       getMaterial = gameObject.GetComponent<Renderer>();
    }

    // Update is called once per frame
    void Update()
    {
        if(FadeOut == false)
        getMaterial.material.SetFloat("_AlphaCutoff", Mathf.MoveTowards(getMaterial.material.GetFloat("_AlphaCutoff"), 10, 3 * Time.deltaTime)); 
        
        if (FadeOut == true)
        {
            getMaterial.material.SetFloat("_AlphaCutoff", Mathf.MoveTowards(getMaterial.material.GetFloat("_AlphaCutoff"), -10, 4 * Time.deltaTime));

            if(getMaterial.material.GetFloat("_AlphaCutoff") == -10)
            {    
                Debug.Log("quitting");
                Application.Quit();
            }
        }
    }
}
