// Stands in for the Unity engine: the console log, quitting, keys, the cursor and GUI buttons; the host presses keys and clicks
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
    }

    public static class Application
    {
        // Seen by the host, which stops running frames
        public static bool quitCalled { get; internal set; }

        public static void Quit() => quitCalled = true;
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);

        // The host presses (down) or releases a key
        public static void SetKey(KeyCode key, bool down)
        {
            if (down)
                held.Add(key);
            else
                held.Remove(key);
        }
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    public static class GUI
    {
        internal static Vector2? click;

        public static bool Button(Rect position, string text) => click is Vector2 point && position.Contains(point);

        // The host clicks at a screen point in the next frame
        public static void Click(Vector2 point) => click = point;
    }
}
