// Stands in for Unity's engine (UnityEngine): bodies, box colliders, sprites' text and animation.
// No real physics: a body moves by its velocity and colliders only report when they begin to touch.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Component { }

    /// <summary>An upright box of that size around the object's position.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(BoxCollider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return System.Math.Abs(a.x - b.x) * 2 < size.x + other.size.x
                && System.Math.Abs(a.y - b.y) * 2 < size.y + other.size.y;
        }
    }

    public static class Physics2D
    {
        static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            if (ignore) ignored.Add(Pair(layer1, layer2)); else ignored.Remove(Pair(layer1, layer2));
        }

        internal static bool Ignores(int layer1, int layer2) => ignored.Contains(Pair(layer1, layer2));

        static (int, int) Pair(int layer1, int layer2) => (System.Math.Min(layer1, layer2), System.Math.Max(layer1, layer2));
    }

    public class Animator : Component
    {
        public string state { get; private set; }
        public void Play(string stateName) => state = stateName;
    }

    public class TextMesh : Component
    {
        public string text;
    }
}
