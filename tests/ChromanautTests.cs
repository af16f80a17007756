/*
 * Checks the Chromanaut scene scripts against the engine in stubs/UnityEngine. Each test builds
 * its objects and runs frames through SceneTest.Run, each frame 0.25 s of game time. It then
 * asserts on object activity, animator bools, audio playback, a material float and
 * Application.quitCalled.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ChromanautTests : SceneTest
{
    [Fact]
    public void IntroOverShowsTheSkyboxAndStartsTheCycler()
    {
        var intro = new GameObject("Intro");
        var sky = new GameObject("Sky");
        sky.transform.parent = new GameObject("Skyboxes").transform;
        sky.SetActive(false);
        var cycler = Add<Env_ObjectCycler>("_EnvironmentCycler");
        var environment = new GameObject("Env");
        cycler.objectsToShow = new[] { environment };
        // One frame first, so the cycler has had its Start before IntroOver is called.
        Run(1);
        Add<Chromanaut_AnimationEvents>().IntroOver();
        Run(1);
        Assert.False(intro.activeSelf);
        Assert.True(sky.activeSelf);
        Assert.True(environment.activeSelf);
    }

    [Fact]
    public void EnvironmentsCycleThenTheOutroTakesOver()
    {
        var animator = new GameObject("Chromanaut").AddComponent<Animator>();
        var environments = new GameObject("Environments");
        var shown = Enumerable.Range(0, 3).Select(i => new GameObject("Env" + i)).ToArray();
        foreach (var environment in shown)
            environment.transform.parent = environments.transform;
        var outro = new GameObject("Outro");
        outro.SetActive(false);
        var cycler = Add<Env_ObjectCycler>("_EnvironmentCycler");
        cycler.objectsToShow = shown;
        // Equal bounds, so the frame counts below do not vary from run to run.
        cycler.MinRandomness = cycler.MaxRandomness = 1;
        cycler.MaxSwitches = 2;
        cycler.OutroRef = outro;
        cycler.Cycle = true;
        Run(1);
        Assert.Equal(new[] { true, false, false }, shown.Select(e => e.activeSelf));
        // Five frames in all, which is 1.25 s.
        Run(4);
        Assert.True(animator.GetBool("ButtonPress"));
        Run(2);
        Assert.Equal(new[] { false, true, false }, shown.Select(e => e.activeSelf));
        Assert.False(animator.GetBool("Outro"));
        // Thirteen frames in all, which is 3.25 s of game time.
        Run(6);
        Assert.True(animator.GetBool("Outro"));
        // GameObject.Find misses both destroyed and inactive objects, so these two pass either
        // way.
        Assert.Null(GameObject.Find("_EnvironmentCycler"));
        Assert.Null(GameObject.Find("Environments"));
        Assert.True(outro.activeSelf);
    }

    [Fact]
    public void ButtonEventsDriveTheAnimatorAndTheAudio()
    {
        var chromanaut = new GameObject("Chromanaut");
        var animator = chromanaut.AddComponent<Animator>();
        var audio = chromanaut.AddComponent<AudioSource>();
        // A clip keeps its default infinite length, so isPlaying stays true once Play is called.
        audio.clip = new AudioClip();
        var events = chromanaut.AddComponent<Chromanaut_AnimationEvents>();
        events.ButtonPress();
        Assert.True(animator.GetBool("ButtonPress"));
        events.ButtonPressed();
        Assert.False(animator.GetBool("ButtonPress"));
        events.PlayButtonPressAudio();
        Assert.True(audio.isPlaying);
    }

    [Fact]
    public void CameraFadesInThenOutAndQuits()
    {
        var fade = Add<CameraFadeInOut>("FadeInAndOut");
        var material = fade.gameObject.AddComponent<Renderer>().material;
        material.SetFloat("_AlphaCutoff", -10);
        // Four frames are 1 s of game time.
        Run(4);
        Assert.Equal(-7, material.GetFloat("_AlphaCutoff"));
        Add<Chromanaut_AnimationEvents>().DemoOver();
        // After DemoOver, two frames (0.5 s) give -9, and the quit comes only on the third frame.
        Run(2);
        Assert.Equal(-9, material.GetFloat("_AlphaCutoff"));
        Assert.False(Application.quitCalled);
        Run(1);
        Assert.True(Application.quitCalled);
    }
}
