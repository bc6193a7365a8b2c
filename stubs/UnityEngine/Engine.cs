// A stand-in for the Unity engine, not the engine: the engine's state that the host (the example or
// a test) sets and reads, where Unity would drive it from the device, the clock and its scenes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Set by the host each frame; deltaTime starts at the fixed step of 0.02 s.</summary>
    public static class Time
    {
        public static float time;

        public static float deltaTime = 0.02f;
    }

    /// <summary>The host sets the mouse position, the mouse buttons pressed this frame and the buttons held.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;

        public static readonly HashSet<int> mouseButtonsDown = new HashSet<int>();

        public static readonly HashSet<string> buttonsHeld = new HashSet<string>();

        public static bool GetMouseButtonDown(int button) => mouseButtonsDown.Contains(button);

        public static bool GetButton(string buttonName) => buttonsHeld.Contains(buttonName);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        /// <summary>The scene a script asked for with LoadLevel, for the host to load; null when none was.</summary>
        public static int? levelToLoad;

        /// <summary>The fraction of a scene that is streamed, set by the host; a scene not named here is streamed whole.</summary>
        public static readonly Dictionary<int, float> streamed = new Dictionary<int, float>();

        public static void LoadLevel(int index) => levelToLoad = index;

        public static float GetStreamProgressForLevel(int levelIndex) => streamed.TryGetValue(levelIndex, out float fraction) ? fraction : 1;
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value) => ints[key] = value;

        public static void DeleteAll() => ints.Clear();
    }
}
