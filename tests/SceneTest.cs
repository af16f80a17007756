// Each test starts on an empty scene with the console captured, and runs frames of a quarter second
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    protected readonly StringWriter log = new StringWriter();

    protected SceneTest()
    {
        // Must come first: the scene, time, input and destroys are static and would carry over
        // from the last test.
        PlayerLoop.Clear();
        Console.SetOut(log);
        Console.SetError(log);
    }

    protected static void Run(int frames)
    {
        for (int i = 0; i < frames; i++)
            PlayerLoop.Frame(0.25f);
    }

    // A new object with the component; inactive where the fields must be set before Awake and OnEnable
    protected static T Add<T>(string name = "Object", bool active = true) where T : Component, new()
    {
        var gameObject = new GameObject(name);
        gameObject.SetActive(active);
        return gameObject.AddComponent<T>();
    }
}
