// Stand-in for the Unity engine, which is not rebuilt here: the members the game's scripts call,
// with the engine behaviour their results rest on (Awake on first activation, OnDisable,
// Instantiate copying, Destroy, FindObjectsByType). The keyboard and the renderer are devices:
// Input reads the keys the host holds, Gizmos writes each draw call as a line.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, Object does not overload ==, so a destroyed object still compares unequal to
    /// null.
    /// </summary>
    public class Object
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        public string name { get; set; }

        /// <summary>
        /// Copies the object with its children and components; serialized fields that point inside
        /// the copied tree point at the copies. The copy wakes once it is placed, if active.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent = null) where T : Object
        {
            var copies = new Dictionary<Object, Object>();
            GameObject copy = (original as GameObject ?? (original as Component).gameObject).Clone(copies);
            foreach (KeyValuePair<Object, Object> pair in copies)
            {
                for (Type type = pair.Key.GetType(); type != typeof(Object); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(Fields))
                    {
                        if (field.IsPublic && !field.IsInitOnly || field.IsDefined(typeof(SerializeField)))
                            field.SetValue(pair.Value, CopyValue(field.GetValue(pair.Key), copies));
                    }
                }
            }
            copy.transform.parent = parent;
            copy.Wake();
            return (T)copies[original];
        }

        static object CopyValue(object value, Dictionary<Object, Object> copies)
        {
            if (value is Object reference && copies.TryGetValue(reference, out Object copy)) return copy;
            // Unlike Unity, which deep-copies serialized lists and serializable classes, only
            // arrays get new instances here; a List or nested class held in a field stays shared
            // by the original and the copy.
            if (!(value is Array array)) return value;
            var newArray = (Array)array.Clone();
            for (int i = 0; i < array.Length; i++) newArray.SetValue(CopyValue(array.GetValue(i), copies), i);
            return newArray;
        }

        /// <summary>Takes a GameObject and its children out of the scene at once.</summary>
        public static void Destroy(Object obj)
        {
            // Unity's Destroy accepts any Object, takes effect at the end of the frame and sends
            // OnDisable and OnDestroy; here only a GameObject is accepted, and it leaves the scene
            // at once with no message.
            var gameObject = (GameObject)obj;
            gameObject.transform.parent = null;
            foreach (GameObject part in gameObject.Tree(false)) GameObject.all.Remove(part);
        }

        public static T[] FindObjectsByType<T>(FindObjectsInactive findObjectsInactive, FindObjectsSortMode sortMode) where T : Object
        {
            // The sort mode is ignored: results follow creation order, where Unity's InstanceID
            // mode sorts by instance ID.
            return GameObject.all.Where(g => findObjectsInactive == FindObjectsInactive.Include || g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<T>()).ToArray();
        }

        /// <summary>Scene loading's part: sets a serialized field by name.</summary>
        public T Set<T>(string field, T value)
        {
            FieldInfo found;
            for (Type type = GetType(); (found = type.GetField(field, Fields)) == null; type = type.BaseType) { }
            found.SetValue(this, value);
            return value;
        }
    }

    public enum FindObjectsInactive { Exclude, Include }

    public enum FindObjectsSortMode { None, InstanceID }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name = null, params Type[] components)
            : this(components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform), name)
        {
            foreach (Type type in components.Where(t => !typeof(Transform).IsAssignableFrom(t))) AddComponent(type);
        }

        GameObject(Type transformType, string name)
        {
            this.name = name;
            transform = (Transform)Attach(transformType);
            all.Add(this);
        }

        public Component AddComponent(Type type)
        {
            Component component = Attach(type);
            if (activeInHierarchy) component.Awaken();
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Only active objects are searched, as in the engine.</summary>
        public T[] GetComponentsInChildren<T>() => Tree(true).Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            // Only Awake is sent on activation; unlike Unity, OnEnable and Start are never called,
            // and OnDisable goes to components even when enabled is false.
            if (value) Wake();
            else if (wasActive) ForEachActiveComponent(c => c.Call("OnDisable"));
        }

        internal void Wake()
        {
            if (activeInHierarchy) ForEachActiveComponent(c => c.Awaken());
        }

        void ForEachActiveComponent(Action<Component> action)
        {
            foreach (GameObject part in Tree(true).ToList()) part.components.ToList().ForEach(action);
        }

        /// <summary>This object and its children, depth first; activeOnly skips inactive children.</summary>
        internal IEnumerable<GameObject> Tree(bool activeOnly)
        {
            return new[] { this }.Concat(transform.children.Where(c => !activeOnly || c.gameObject.activeSelf)
                .SelectMany(c => c.gameObject.Tree(activeOnly)));
        }

        internal GameObject Clone(Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(transform.GetType(), name) { activeSelf = activeSelf };
            copies[this] = copy;
            copies[transform] = copy.transform;
            foreach (Component component in components.Skip(1)) copies[component] = copy.Attach(component.GetType());
            foreach (Transform child in transform.children) child.gameObject.Clone(copies).transform.parent = copy.transform;
            return copy;
        }

        Component Attach(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        bool awoken;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() => gameObject.GetComponentsInChildren<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();

        internal void Awaken()
        {
            if (awoken) return;
            awoken = true;
            Call("Awake");
        }

        /// <summary>Runs the engine message of that name, if the script declares one.</summary>
        internal void Call(string message)
        {
            for (Type type = GetType(); type != typeof(Component); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (method != null)
                {
                    method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        /// <summary>
        /// Position and rotation are plain fields with no parent space, unlike Unity: reparenting
        /// moves no child, and TransformDirection uses only this object's own rotation.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public void SetPositionAndRotation(Vector3 position, Quaternion rotation)
        {
            this.position = position;
            this.rotation = rotation;
        }

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public class SerializeField : Attribute
    {
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
    }

    public class Sprite : Object
    {
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) => this.text = text;

        public string text { get; }
    }

    public static class Time
    {
        /// <summary>Set by the host each frame.</summary>
        public static float deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        /// <summary>
        /// NextSingle stays below 1, whereas Unity's Random.value can also return 1.
        /// </summary>
        public static float value => generator.NextSingle();

        public static int Range(int minInclusive, int maxExclusive) => generator.Next(minInclusive, maxExclusive);

        public static void InitState(int seed) => generator = new System.Random(seed);
    }

    public enum KeyCode { Space, A, D, S, W, LeftShift, LeftControl }

    public static class Input
    {
        /// <summary>The keys held down now, set by the host: the keyboard is a device.</summary>
        public static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => heldKeys.Contains(key);
    }

    /// <summary>The renderer is not rebuilt: each draw call is written as one line.</summary>
    public static class Gizmos
    {
        public static Color color;

        public static void DrawWireSphere(Vector3 center, float radius) => Console.WriteLine($"WireSphere {center} radius {radius} {color}");

        public static void DrawLine(Vector3 from, Vector3 to) => Console.WriteLine($"Line {from} to {to} {color}");

        public static void DrawWireCube(Vector3 center, Vector3 size) => Console.WriteLine($"WireCube {center} size {size} {color}");
    }
}

namespace UnityEngine.Serialization
{
    public class FormerlySerializedAsAttribute : System.Attribute
    {
        public FormerlySerializedAsAttribute(string oldName)
        {
        }
    }
}
