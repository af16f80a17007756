/*
 * Public handlers that find scene objects by name. Ending the intro starts the environment cycler
 * and the first skybox. The button handlers set and clear the Chromanaut Animator's ButtonPress
 * flag, and DemoOver starts the fade-out that quits.
 */
using UnityEngine;

public class Chromanaut_AnimationEvents : MonoBehaviour
{
    public void IntroOver()
    {
        GameObject.Find("Intro").SetActive(false);


        GameObject.Find("_EnvironmentCycler").GetComponent<Env_ObjectCycler>().Cycle = true;

        GameObject.Find("Skyboxes").transform.GetChild(0).gameObject.SetActive(true);
    }

    public void ButtonPress()
    {
        GameObject.Find("Chromanaut").GetComponent<Animator>().SetBool("ButtonPress", true);
    }

    public void ButtonPressed()
    {
        GameObject.Find("Chromanaut").GetComponent<Animator>().SetBool("ButtonPress", false);
    }

    public void PlayButtonPressAudio()
    {
        GameObject.Find("Chromanaut").GetComponent<AudioSource>().Play();
    }

    public void DemoOver()
    {
        GameObject.Find("FadeInAndOut").GetComponent<CameraFadeInOut>().FadeOut = true;
    }
}
