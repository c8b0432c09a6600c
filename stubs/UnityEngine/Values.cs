// Stand-in for the Unity engine's value types, input, clock, saved settings, application, screen,
// log and maths, with the members that the game's scripts call. Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        /// <summary>From a to b by t, with t held to 0..1.</summary>
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        /// <summary>Turns about z, then x, then y, by degrees.</summary>
        public static Quaternion Euler(Vector3 euler)
        {
            return Turn(euler.y, new Vector3(0, 1, 0)) * Turn(euler.x, new Vector3(1, 0, 0)) * Turn(euler.z, Vector3.forward);
        }

        private static Quaternion Turn(float degrees, Vector3 axis)
        {
            float half = degrees * (float)Math.PI / 360f;
            float s = (float)Math.Sin(half);
            return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                                  a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                                  a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                                  a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x; this.y = y; this.width = width; this.height = height;
        }
    }

    public struct Resolution
    {
        public int width, height;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { C }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>The touches and keys that the host gave for this frame.</summary>
    public static class Input
    {
        public static Touch[] touches { get { return Engine.touches.ToArray(); } }
        public static int touchCount { get { return Engine.touches.Count; } }

        public static Touch GetTouch(int index) { return Engine.touches[index]; }

        public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key); }
    }

    public static class Time
    {
        /// <summary>The frame's length in scaled seconds.</summary>
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    /// <summary>Kept in memory; a missing key reads 0 or "".</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> keys = new Dictionary<string, object>();

        public static void SetInt(string key, int value) { keys[key] = value; }

        public static int GetInt(string key) { return keys.TryGetValue(key, out object v) && v is int i ? i : 0; }

        public static void SetString(string key, string value) { keys[key] = value; }

        public static string GetString(string key) { return keys.TryGetValue(key, out object v) && v is string s ? s : ""; }

        public static bool HasKey(string key) { return keys.ContainsKey(key); }

        public static void Save() { }
    }

    public static class Application
    {
        /// <summary>The game's store id, set by the host.</summary>
        public static string identifier { get; set; }
        public static string loadedLevelName { get; internal set; }

        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Engine.running = false;
        }

        /// <summary>At the end of the frame every object not kept for the next level is destroyed,
        /// and the host builds the level of that name.</summary>
        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            Engine.levelToLoad = name;
        }
    }

    /// <summary>Set by the host.</summary>
    public static class Screen
    {
        public static int width { get; set; }
        public static int height { get; set; }
        public static float dpi { get; set; }
        public static Resolution currentResolution { get; set; }
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Floor(float f) { return (float)Math.Floor(f); }
        public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
        public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
    }

    public static class Random
    {
        private static readonly System.Random generator = new System.Random();

        /// <summary>From min up to max, max left out.</summary>
        public static int Range(int min, int max) { return generator.Next(min, max); }
    }
}
