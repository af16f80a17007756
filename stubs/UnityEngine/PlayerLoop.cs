// Stands in for the Unity engine: the player loop, coroutines and time; the host runs frames and clears the scene
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(Object target, float time)> destroys = new List<(Object, float)>();
        internal static int frame;

        // One frame, in Unity's order: Start, Update, coroutines, OnGUI, then the destroys that are due
        public static void Frame(float deltaTime)
        {
            frame++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (var behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            Send("Update");
            foreach (var coroutine in coroutines.ToList().Where(c => c.due))
                coroutine.Step();
            coroutines.RemoveAll(c => c.done);
            // Once per frame here; Unity may call OnGUI several times a frame, once per GUI event.
            Send("OnGUI");
            GUI.click = null;
            // Only GameObject targets are removed; Unity's Destroy also removes a component.
            foreach (var destroy in destroys.ToList())
                if (destroy.time <= Time.time && destroys.Remove(destroy))
                    (destroy.target as GameObject)?.DestroyNow();
        }

        // Empties the scene and resets the engine for the next run
        public static void Clear()
        {
            scene.Clear();
            coroutines.Clear();
            destroys.Clear();
            frame = 0;
            Time.time = Time.deltaTime = 0;
            Input.held.Clear();
            GUI.click = null;
            Application.quitCalled = false;
            Cursor.visible = true;
            RenderTexture.active = null;
        }

        // Started behaviours only: one that starts in this frame gets its Update in the next
        static void Send(string message)
        {
            foreach (var behaviour in Behaviours().Where(b => b.started))
                behaviour.Call(message);
        }

        // Enabled behaviours on active objects, each checked again as its turn comes
        static IEnumerable<MonoBehaviour> Behaviours() =>
            scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList().Where(b => b.isActiveAndEnabled);
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        float resumeAt;
        int steppedIn;

        internal bool due => !done && steppedIn != PlayerLoop.frame && Time.time >= resumeAt;

        // Runs to the next yield: null waits a frame, WaitForSeconds until Time.time has passed
        internal void Step()
        {
            steppedIn = PlayerLoop.frame;
            if (!routine.MoveNext())
                done = true;
            else if (routine.Current is WaitForSeconds wait)
                resumeAt = Time.time + wait.seconds;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }
}
