// Stand-in for the Unity player's frame loop, the host's part: steps frames of one fixed length and
// calls the scripts' private lifecycle methods by reflection, in Unity's order.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 0.02f;

        internal static long frame;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroying = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public long frame;
            public float wakeAt;
        }

        // A clean start: no objects, prefs or routines, the clock at zero and the given scene active.
        public static void Reset(string scene = "")
        {
            frame = 0;
            objects.Clear();
            destroying.Clear();
            routines.Clear();
            touching.Clear();
            PlayerPrefs.ints.Clear();
            SceneManager.active = scene;
            SceneManager.loading = null;
        }

        public static void Run(float seconds)
        {
            for (int i = (int)System.Math.Round(seconds / FrameTime); i > 0; i--) Step();
        }

        // One frame: Start, FixedUpdate, trigger messages, Update, coroutines, then destroys and a scene load.
        public static void Step()
        {
            frame++;
            List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in behaviours.Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            // FixedUpdate is sent exactly once per frame here; Unity calls it on its own fixed
            // timestep, so zero or several times in one frame.
            foreach (MonoBehaviour b in behaviours) Send(b, "FixedUpdate");
            Touch();
            foreach (MonoBehaviour b in behaviours) Send(b, "Update");
            foreach (Routine r in routines.ToList())
            {
                if (r.frame < frame && Time.realtimeSinceStartup >= r.wakeAt) Resume(r);
            }
            objects.RemoveAll(destroying.Contains);
            destroying.Clear();
            if (SceneManager.loading != null)
            {
                objects.RemoveAll(o => !o.kept);
                SceneManager.active = SceneManager.loading;
                SceneManager.loading = null;
            }
            routines.RemoveAll(r => !objects.Contains(r.owner.gameObject));
        }

        internal static void Resume(Routine r)
        {
            routines.Remove(r);
            if (!r.body.MoveNext()) return;
            r.frame = frame;
            r.wakeAt = r.body.Current is WaitForSecondsRealtime wait ? Time.realtimeSinceStartup + wait.seconds : 0;
            routines.Add(r);
        }

        // OnTriggerEnter and OnTriggerExit go to both objects when their boxes begin or stop overlapping.
        static void Touch()
        {
            List<Collider> colliders = objects.SelectMany(o => o.components.OfType<Collider>()).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    // Boxes are compared along the world axes, ignoring rotation, and any two
                    // Colliders count; in Unity a box turns with its object, and trigger messages
                    // need one of the pair to be a trigger and a Rigidbody on at least one.
                    if (Overlap(colliders[i], colliders[j])) now.Add((colliders[i], colliders[j]));
                }
            }
            foreach ((Collider a, Collider b) in now.Except(touching)) Tell(a, b, "OnTriggerEnter");
            foreach ((Collider a, Collider b) in touching.Except(now).Where(p => colliders.Contains(p.Item1) && colliders.Contains(p.Item2)))
            {
                Tell(a, b, "OnTriggerExit");
            }
            touching = now;
        }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 pa = a.transform.position, pb = b.transform.position;
            return System.Math.Abs(pa.x - pb.x) * 2 < a.size.x + b.size.x
                && System.Math.Abs(pa.y - pb.y) * 2 < a.size.y + b.size.y
                && System.Math.Abs(pa.z - pb.z) * 2 < a.size.z + b.size.z;
        }

        static void Tell(Collider a, Collider b, string message)
        {
            foreach (MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(m, message, b);
            foreach (MonoBehaviour m in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(m, message, a);
        }

        static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();

        internal static void Send(Component target, string message, params object[] args)
        {
            var key = (target.GetType(), message);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                methods[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
