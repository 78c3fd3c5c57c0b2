// Stands in for Unity's player loop: the scene's objects and one frame at a time, in Unity's order.
// The start registers the scenes and runs the frames; the tests do the same.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static readonly List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static string pending;
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        /// <summary>How each scene is built, by name.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string scene { get; private set; }
        public static int frame { get; private set; }
        public static bool quit;
        public static IReadOnlyList<GameObject> objects => live;

        /// <summary>Destroys the scene's objects and builds the named scene.</summary>
        public static void Load(string name)
        {
            foreach (var g in live.ToList()) Remove(g);
            invokes.Clear();
            touching.Clear();
            pending = null;
            scene = name;
            scenes[name]();
        }

        public static void Step()
        {
            frame++;
            Time.now += Time.deltaTime;
            var active = live.Where(g => g.activeSelf).ToList();
            var scripts = active.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            // Here Awake waits for the next frame and runs just before Start. Unity calls Awake as
            // soon as an active object is loaded or instantiated.
            foreach (var s in scripts.Where(s => !s.awoken)) { s.awoken = true; s.Send("Awake"); }
            foreach (var s in scripts.Where(s => !s.started)) { s.started = true; s.Send("Start"); }

            foreach (var body in active.Select(g => g.GetComponent<Rigidbody2D>()).Where(b => b != null))
                body.transform.position += new Vector3(body.velocity.x * Time.deltaTime, body.velocity.y * Time.deltaTime, 0);
            Triggers(active);

            Send(scripts, "Update");
            foreach (var call in invokes.Where(c => c.due <= Time.now + 1e-6).ToList())
            {
                invokes.Remove(call);
                if (call.target != null) call.target.Send(call.method);
            }
            Send(scripts, "LateUpdate");

            foreach (var g in doomed.OfType<GameObject>().ToList()) Remove(g);
            doomed.Clear();
            if (pending != null) Load(pending);
        }

        static void Send(List<MonoBehaviour> scripts, string message)
        {
            foreach (var s in scripts.Where(s => s.gameObject.activeSelf)) s.Send(message);
        }

        /// <summary>OnTriggerEnter2D, once on both objects, when two colliders begin to overlap.</summary>
        static void Triggers(List<GameObject> active)
        {
            var boxes = active.Select(g => g.GetComponent<BoxCollider2D>()).Where(b => b != null).ToList();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            var entered = new List<(BoxCollider2D a, BoxCollider2D b)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    // Any two overlapping boxes on layers that are not ignored trigger here. Unity
                    // reports a trigger only when one collider is a trigger and one of the two
                    // objects has a Rigidbody2D.
                    if (Physics2D.Ignores(a.gameObject.layer, b.gameObject.layer) || !a.Overlaps(b)) continue;
                    now.Add((a, b));
                    if (!touching.Contains((a, b))) entered.Add((a, b));
                }
            touching = now;
            foreach (var (a, b) in entered)
            {
                foreach (var s in a.gameObject.components.OfType<MonoBehaviour>().ToList()) s.Send("OnTriggerEnter2D", b);
                foreach (var s in b.gameObject.components.OfType<MonoBehaviour>().ToList()) s.Send("OnTriggerEnter2D", a);
            }
        }

        static void Remove(GameObject g)
        {
            g.destroyed = true;
            foreach (var c in g.components) c.destroyed = true;
            live.Remove(g);
        }
    }
}
