// Stands in for Unity's engine (UnityEngine): vectors, rotations and numbers, as far as the game's
// scripts use them. A 2D game: a rotation is its angle about z.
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
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public struct Quaternion
    {
        float angle;
        public static Quaternion identity => new Quaternion();
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { angle = z };
        /// <summary>The z angle in degrees, from 0 up to 360.</summary>
        public Vector3 eulerAngles => new Vector3(0, 0, (angle % 360 + 360) % 360);
    }

    public static class Mathf
    {
        public static float Log10(float f) => (float)System.Math.Log10(f);
    }

    public static class Random
    {
        static System.Random generator = new System.Random();
        public static void InitState(int seed) => generator = new System.Random(seed);
        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int min, int max) => generator.Next(min, max);
    }

    public static class Time
    {
        public static float timeScale = 1f;
        /// <summary>A fixed frame of 0.02 s, scaled.</summary>
        public static float deltaTime => 0.02f * timeScale;
        internal static double now;
    }

    public enum KeyCode
    {
        W, A, S, D, N, M, UpArrow, DownArrow, LeftArrow, RightArrow, Keypad2, Keypad4, Keypad6, Keypad8,
        KeypadMinus, KeypadPlus, Minus, Equals, Escape, Mouse0, Mouse1
    }

    /// <summary>The start sets what is held and what went down this frame.</summary>
    public static class Input
    {
        public static readonly System.Collections.Generic.HashSet<KeyCode> held = new System.Collections.Generic.HashSet<KeyCode>();
        public static readonly System.Collections.Generic.HashSet<KeyCode> down = new System.Collections.Generic.HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetMouseButtonDown(int button) => down.Contains(KeyCode.Mouse0 + button);
    }

    public static class Application
    {
        public static void Quit() => Engine.quit = true;
    }
}
