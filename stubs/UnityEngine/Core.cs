// Stand-in for the Unity engine: values, time, input, saved preferences and the application.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 down => new Vector2(0, -1);
        public static Vector2 left => new Vector2(-1, 0);
        public static Vector2 right => new Vector2(1, 0);

        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public override string ToString() => $"({x:F2}, {y:F2})";
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    // Kept as Euler angles; rotations add up angle by angle.
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity => new Quaternion();

        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3((x % 360 + 360) % 360, (y % 360 + 360) % 360, (z % 360 + 360) % 360) };
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => generator.Next(minInclusive, maxExclusive);

        public static void InitState(int seed) => generator = new System.Random(seed);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Time
    {
        public static float timeScale = 1;

        public static float time { get; internal set; }

        /// <summary>
        /// Every frame lasts exactly frameStep here, unlike Unity, whose deltaTime is the measured
        /// length of the last frame; both scale by timeScale.
        /// </summary>
        public static float deltaTime => Engine.frameStep * timeScale;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed here; Unity reports the real window or display size.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    public enum KeyCode
    {
        /// <summary>
        /// Only three keys exist here; Unity's KeyCode has many more.
        /// </summary>
        Space,
        UpArrow,
        DownArrow
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static Touch[] fingers = new Touch[0];

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static bool GetKeyUp(KeyCode key) => up.Contains(key);

        public static Touch[] touches => fingers.ToArray();

        public static int touchCount => fingers.Length;

        public static Touch GetTouch(int index) => fingers[index];

        // For the host: a player's keys and fingers.
        public static void PressKey(KeyCode key)
        {
            if (held.Add(key))
            {
                down.Add(key);
            }
        }

        public static void ReleaseKey(KeyCode key)
        {
            if (held.Remove(key))
            {
                up.Add(key);
            }
        }

        // Each finger's deltaPosition is its move since the fingers were last set.
        public static void SetTouches(params Touch[] touches)
        {
            for (var i = 0; i < touches.Length; i++)
            {
                touches[i].deltaPosition = i < fingers.Length ? touches[i].position - fingers[i].position : Vector2.zero;
            }
            fingers = touches;
        }

        internal static void NextFrame()
        {
            down.Clear();
            up.Clear();
            fingers = fingers.Where(t => t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
                .Select(t => new Touch { position = t.position, phase = TouchPhase.Stationary }).ToArray();
        }
    }

    // Held in memory for the run; a missing key reads 0, 0f or "".
    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, object> saved = new SortedDictionary<string, object>();

        public static IEnumerable<KeyValuePair<string, object>> all => saved;

        public static int GetInt(string key) => saved.TryGetValue(key, out var v) && v is int i ? i : 0;

        public static float GetFloat(string key) => saved.TryGetValue(key, out var v) && v is float f ? f : 0f;

        public static string GetString(string key) => saved.TryGetValue(key, out var v) && v is string s ? s : "";

        public static void SetInt(string key, int value) => saved[key] = value;

        public static void SetFloat(string key, float value) => saved[key] = value;

        public static void SetString(string key, string value) => saved[key] = value;

        public static bool HasKey(string key) => saved.ContainsKey(key);

        public static void DeleteAll() => saved.Clear();
    }

    public static class Application
    {
        public static event Action quitting;

        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);

        /// <summary>
        /// Only raises quitting here; in a built player Unity also ends the application.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }

    public static class Resources
    {
        // Every live object of the type, inactive ones and prefabs included, newest first.
        public static T[] FindObjectsOfTypeAll<T>() where T : Object =>
            Engine.objects.AsEnumerable().Reverse().SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
