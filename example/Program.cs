// Plays the Chromanaut demo on the engine stand-in: builds its scene, fires the animation events that the Animator's
// clips would fire, and runs frames in real time until Application.Quit; Escape in the console quits earlier
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;

// Parent and active flag are both applied at creation; passing false for active is how Sky and
// Outro start hidden.
GameObject Make(string name, Transform parent = null, bool active = true)
{
    var made = new GameObject(name);
    made.transform.parent = parent;
    made.SetActive(active);
    return made;
}

void Say(string text) => Console.WriteLine($"{Time.time,5:F1}s {text}");

var intro = Make("Intro");
Make("Sky", Make("Skyboxes").transform, false);
var environments = Make("Environments").transform;
// Each environment is a child of Environments. The cycler and the music controller both take this
// same array, so index i means the same environment in each.
var shown = new[] { "Desert", "Neon City", "Forest" }.Select(name => Make(name, environments)).ToArray();
shown[0].AddComponent<ObjectRotation>().RotateY = true;
shown[1].AddComponent<Renderer>();
shown[1].AddComponent<MaterialCycler>().materialList = new List<Material> { new Material { name = "Neon" }, new Material { name = "Dusk" } };
shown[2].AddComponent<ConstantMovement>().Speed = 1;
var outro = Make("Outro", null, false);
var cycler = Make("_EnvironmentCycler").AddComponent<Env_ObjectCycler>();
cycler.objectsToShow = shown;
cycler.MaxSwitches = 5;
cycler.OutroRef = outro;

var chromanaut = Make("Chromanaut");
var animator = chromanaut.AddComponent<Animator>();
chromanaut.AddComponent<AudioSource>().clip = new AudioClip { name = "ButtonPress" };
chromanaut.AddComponent<Chromanaut_AnimationEvents>();

var fade = Make("FadeInAndOut");
fade.AddComponent<Renderer>().material.SetFloat("_AlphaCutoff", -10);
fade.AddComponent<CameraFadeInOut>();

var camera = Make("Main Camera");
camera.AddComponent<Camera>();
camera.AddComponent<HideMouse>();
camera.AddComponent<DemoQuit>();
// One music source for each environment, crossfaded as it comes into view
var music = camera.AddComponent<AudioCrossfadeController>();
music.gameObjects = shown.ToList();
// One AudioSource per environment, in the same order as gameObjects, each given its own empty
// clip; only the first one starts playing.
music.audioSources = shown.Select(_ => camera.AddComponent<AudioSource>()).ToList();
music.audioSources.ForEach(source => source.clip = new AudioClip());
music.audioSources[0].Play();

// Logs the event, then delivers it by name through SendMessage to the components on the Chromanaut
// object.
void Fire(string animationEvent)
{
    Say("animation event " + animationEvent);
    chromanaut.SendMessage(animationEvent, null);
}

// Views are searched in this order: intro, then each environment, then outro.
var views = shown.Prepend(intro).Append(outro).ToArray();
string view = null;
float buttonPressedAt = 0, demoOverAt = 0;
var clock = System.Diagnostics.Stopwatch.StartNew();
while (!Application.quitCalled)
{
    // Console.KeyAvailable throws when input is redirected, so that check comes first. Escape is
    // pressed here and never released.
    if (!Console.IsInputRedirected && Console.KeyAvailable && Console.ReadKey(true).Key == ConsoleKey.Escape)
        Input.SetKey(KeyCode.Escape, true);
    // Each pass advances game time by a fixed 1/60 s, however long the pass really took.
    PlayerLoop.Frame(1 / 60f);

    // This is checked every frame, so IntroOver keeps firing for as long as the intro stays active
    // after 3 s.
    if (intro.activeSelf && Time.time >= 3)
        Fire("IntroOver");
    // Zero means no press is pending: a press seen at 4.00 s schedules both events for 4.25 s.
    // Resetting to 0 after firing lets a later press, or the same bool still set, schedule them
    // again.
    if (animator.GetBool("ButtonPress") && buttonPressedAt == 0)
        buttonPressedAt = Time.time + 0.25f;
    if (buttonPressedAt > 0 && Time.time >= buttonPressedAt)
    {
        Fire("PlayButtonPressAudio");
        Fire("ButtonPressed");
        buttonPressedAt = 0;
    }
    if (animator.GetBool("Outro") && demoOverAt == 0)
        demoOverAt = Time.time + 1;
    if (demoOverAt > 0 && Time.time >= demoOverAt)
    {
        Fire("DemoOver");
        // -1 marks DemoOver as already fired, so the Outro bool cannot schedule it a second time.
        demoOverAt = -1;
    }

    // The first view that is active in the hierarchy counts as in view; it is printed only when it
    // changes.
    string now = views.FirstOrDefault(v => v.activeInHierarchy)?.name;
    if (now != null && now != view)
        Say("in view: " + now);
    view = now;
    // Sleeps until wall time catches up with game time: at Time.time 2.00 s with 1990 ms elapsed
    // it sleeps 10 ms, and when the loop runs behind it does not sleep at all.
    Thread.Sleep(Math.Max(0, (int)(Time.time * 1000 - clock.ElapsedMilliseconds)));
}
