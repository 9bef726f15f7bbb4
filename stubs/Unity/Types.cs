// Stand-in for Unity's value types and small engine services that the scripts use: Vector2,
// Vector3, Mathf, Random, Time, Input, WaitForSeconds, Sprite, AudioSource, Application and the
// inspector attributes. Time and Input read the stand-in's player loop (Engine).
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 right { get { return new Vector2(1, 0); } }
        public static Vector2 up { get { return new Vector2(0, 1); } }
        public static Vector2 down { get { return new Vector2(0, -1); } }
        public static Vector2 operator *(Vector2 v, float d) { return new Vector2(v.x * d, v.y * d); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public override string ToString() { return "(" + x.ToString("0.##") + ", " + y.ToString("0.##") + ")"; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
    }

    public static class Mathf
    {
        public static float MoveTowards(float current, float target, float maxDelta)
        {
            if (Math.Abs(target - current) <= maxDelta) return target;
            return current + Math.Sign(target - current) * maxDelta;
        }
    }

    public static class Random
    {
        static readonly System.Random rng = new System.Random();

        public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }

        /// <summary>The top is excluded, as in Unity.</summary>
        public static int Range(int min, int max) { return min >= max ? min : rng.Next(min, max); }
    }

    public static class Time
    {
        public static float deltaTime { get { return Engine.Step; } }
    }

    public static class Input
    {
        public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.mouseDown; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour { }

    public static class Application
    {
        /// <summary>The browser is the host's: the address is printed.</summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
    }

    public class SpaceAttribute : Attribute { }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    public class HideInInspector : Attribute { }
}

namespace UnityEngine.Purchasing
{
    // Only a using in the scripts: nothing in the code buys anything.
    internal static class Placeholder { }
}
