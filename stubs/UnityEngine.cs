// Stands in for the Unity engine: only the members that src/ and example/ call. Objects, components,
// the frame loop, input, resources, player prefs and the screen, enough to run the scripts for real.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        // Copies the object with its children and components. References to parts of the original
        // are pointed at the copy's own parts.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            Dictionary<object, object> parts = new Dictionary<object, object>();
            // The copy keeps the original's name and the rotation argument is ignored, unlike
            // Unity, which adds "(Clone)" to the name and applies the rotation; components are
            // shallow copies here, so a list field stays shared with the original.
            GameObject copy = original.Copy(null, parts);
            foreach (object part in parts.Values)
            {
                for (Type t = part.GetType(); t != typeof(Component) && t != typeof(GameObject); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(part);
                        if ((value is Object) && parts.ContainsKey(value))
                        {
                            f.SetValue(part, parts[value]);
                        }
                    }
                }
            }
            copy.transform.position = position;
            return copy;
        }

        // the object leaves the scene at the end of the frame
        public static void Destroy(Object obj)
        {
            // Only a GameObject may be passed: a component fails the cast, while Unity's Destroy
            // also removes single components.
            Engine.destroyed.Add((GameObject)obj);
        }
    }

    public class GameObject : Object
    {
        public Transform transform;
        internal List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            Engine.objects.Add(this);
        }

        public bool activeSelf
        {
            get { return active; }
        }

        internal bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// The transform is not in components, so asking for Transform gives null here, unlike
        /// Unity, which returns it.
        /// </summary>
        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
            {
                if (c is T)
                {
                    return (T)c;
                }
            }
            return null;
        }

        // an active object of the scene with that name
        public static GameObject Find(string name)
        {
            foreach (GameObject g in Engine.objects)
            {
                if ((g.name == name) && g.activeInHierarchy)
                {
                    return g;
                }
            }
            return null;
        }

        internal GameObject Copy(Transform parent, Dictionary<object, object> parts)
        {
            GameObject copy = new GameObject(name);
            copy.active = active;
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            parts[this] = copy;
            foreach (Component c in components)
            {
                Component part = c.Copy(copy);
                copy.components.Add(part);
                parts[c] = part;
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy(copy.transform, parts);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        internal Component Copy(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                // The child keeps its localPosition, so its world position shifts, and the old
                // parent keeps it listed; Unity keeps the world position and moves the child.
                parentTransform = value;
                if (parentTransform != null)
                {
                    parentTransform.children.Add(this);
                }
            }
        }

        public Vector3 position
        {
            // Parent rotation and scale are left out, unlike Unity.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        // exact, since MoveTowards lands exactly on its target
        public static bool operator ==(Vector3 a, Vector3 b)
        {
            // Unity's == instead counts vectors within about 1e-5 of each other as equal.
            return (a.x == b.x) && (a.y == b.y) && (a.z == b.z);
        }

        public static bool operator !=(Vector3 a, Vector3 b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return (other is Vector3) && (this == (Vector3)other);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(x, y, z);
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 d = target - current;
            float distance = (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
            if (distance <= maxDistanceDelta)
            {
                return target;
            }
            float step = maxDistanceDelta / distance;
            return new Vector3(current.x + d.x * step, current.y + d.y * step, current.z + d.z * step);
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity = new Quaternion();
    }

    public enum KeyCode
    {
        Space
    }

    public static class Resources
    {
        // one asset per file of Resources/<path> in the build output, in file-name order
        public static T[] LoadAll<T>(string path) where T : Object, new()
        {
            // A missing folder throws here, while Unity's LoadAll gives an empty array.
            string[] files = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources", path));
            Array.Sort(files, string.CompareOrdinal);
            T[] assets = new T[files.Length];
            for (int i = 0; i < files.Length; i++)
            {
                assets[i] = new T();
                assets[i].name = Path.GetFileNameWithoutExtension(files[i]);
            }
            return assets;
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory for the process only, while Unity saves the values between runs.
        /// </summary>
        static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static int GetInt(string key)
        {
            int value;
            ints.TryGetValue(key, out value);
            return value;
        }
    }

    public static class Screen
    {
        public static int width = 1024;
        public static int height = 768;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // The fullscreen argument is ignored.
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class Time
    {
        /// <summary>
        /// Only stored: Frame runs FixedUpdate once each frame whatever its value, unlike Unity,
        /// where 0 stops FixedUpdate.
        /// </summary>
        public static float timeScale = 1;
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.key == key;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return (button == 0) && (Engine.clicked != null);
        }
    }

    /// <summary>
    /// The engine's player loop: the scene's objects and one frame at a time. Start runs once for
    /// each behaviour on an active object before its first other call, then FixedUpdate, the click's
    /// OnMouseDown and Update; destroyed objects leave at the end of the frame.
    /// </summary>
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        internal static List<GameObject> destroyed = new List<GameObject>();
        internal static KeyCode? key;
        internal static GameObject clicked;
        static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        // the key is down for the next frame
        public static void Press(KeyCode down)
        {
            key = down;
        }

        // the left button goes down on the object in the next frame
        public static void Click(GameObject target)
        {
            clicked = target;
        }

        public static void Frame()
        {
            Send("FixedUpdate", null);
            if (clicked != null)
            {
                Send("OnMouseDown", clicked);
            }
            Send("Update", null);
            foreach (GameObject g in destroyed)
            {
                Remove(g);
            }
            destroyed.Clear();
            key = null;
            clicked = null;
        }

        // a prefab stays out of the scene
        public static void Prefab(GameObject g)
        {
            Remove(g);
        }

        static void Remove(GameObject g)
        {
            objects.Remove(g);
            foreach (Transform child in g.transform.children)
            {
                Remove(child.gameObject);
            }
        }

        static void Send(string method, GameObject target)
        {
            // Start first, also for behaviours that an earlier Start or call created
            bool found = true;
            while (found)
            {
                found = false;
                foreach (MonoBehaviour b in Behaviours())
                {
                    if (!started.Contains(b) && b.gameObject.activeInHierarchy)
                    {
                        started.Add(b);
                        // Awake and OnEnable, which Unity calls before Start, are never sent.
                        Call(b, "Start");
                        found = true;
                    }
                }
            }
            foreach (MonoBehaviour b in Behaviours())
            {
                if (((target == null) || (b.gameObject == target)) && started.Contains(b) && b.gameObject.activeInHierarchy)
                {
                    Call(b, method);
                }
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject g in objects)
            {
                foreach (Component c in g.components)
                {
                    if (c is MonoBehaviour)
                    {
                        list.Add((MonoBehaviour)c);
                    }
                }
            }
            return list;
        }

        static void Call(MonoBehaviour b, string method)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null)
            {
                m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
        }
    }
}
