// Stand-in for the Unity engine's scripting API (Unity is not on this machine and no registry serves it):
// a plain stand-in, not a rebuild, with only the members the scripts call. Host.cs runs its frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Copies the object and its components' field values; references into the original point at the copies.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            var copies = new Dictionary<Object, Object> { [original] = copy, [original.transform] = copy.transform };
            foreach (Component component in original.components.Skip(1))
            {
                var clone = (Component)component.MemberwiseClone();
                if (clone is MonoBehaviour behaviour) behaviour.started = false;
                copy.components.Add(clone);
                copies[component] = clone;
            }
            Object Map(Object o) => o != null && copies.TryGetValue(o, out Object mapped) ? mapped : o;
            foreach (Component clone in copy.components.Skip(1))
            {
                clone.gameObject = copy;
                foreach (FieldInfo field in Component.Fields(clone.GetType()))
                {
                    if (field.GetValue(clone) is Object[] array)
                    {
                        var mapped = (Object[])array.Clone();
                        for (int i = 0; i < mapped.Length; i++) mapped[i] = Map(mapped[i]);
                        field.SetValue(clone, mapped);
                    }
                    else if (field.GetValue(clone) is Object o) field.SetValue(clone, Map(o));
                }
            }
            foreach (Component clone in copy.components.Skip(1)) Host.Send(clone, "Awake");
            return copy;
        }

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj) => Host.destroying.Add((GameObject)obj);

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Host.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];

        // Awake runs at once, as in Unity; public array fields start empty, as Unity's serializer makes them.
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            foreach (FieldInfo field in typeof(T).GetFields().Where(f => f.FieldType.IsArray && f.GetValue(component) == null))
            {
                field.SetValue(component, Array.CreateInstance(field.FieldType.GetElementType(), 0));
            }
            components.Add(component);
            Host.Send(component, "Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.objects.Where(o => o.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (; type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    yield return field;
                }
            }
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        // Runs to the first yield now; Host resumes it each frame after Update.
        public void StartCoroutine(IEnumerator routine) => Host.Resume(new Host.Routine { owner = this, body = routine });
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 eulerAngles => rotation.eulerAngles;
        public Vector3 forward => rotation * new Vector3(0, 0, 1);

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }
    }

    // An axis-aligned box of this size around the object's position; Host sends the trigger messages.
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Rigidbody : Component { }

    public class ScriptableObject : Object { }

    // There is no sound device: playing is a flag.
    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class WaitForSecondsRealtime
    {
        public readonly float seconds;

        public WaitForSecondsRealtime(float time) => seconds = time;
    }

    // One simulated clock: every frame is one fixed step, so a wait of minutes takes no real time.
    public static class Time
    {
        public static float deltaTime => Host.FrameTime;
        public static float time => (float)(Host.frame * (double)Host.FrameTime);
        public static float realtimeSinceStartup => time;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // Kept in memory; a missing key reads 0.
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static void SetInt(string key, int value) => ints[key] = value;
        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    // Scenes are not written: a loaded scene starts empty. The load happens at the end of the frame.
    public static class SceneManager
    {
        internal static string active = "", loading;

        public static void LoadScene(string sceneName) => loading = sceneName;
        public static Scene GetActiveScene() => new Scene { name = active };
    }
}
