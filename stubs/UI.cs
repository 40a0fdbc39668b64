// Stand-in for Unity's UI, events, collection pool and TextMeshPro, which are not rebuilt here:
// the members the game's scripts call.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        UnityAction listeners;

        public void AddListener(UnityAction call) => listeners += call;

        public void Invoke() => listeners?.Invoke();
    }

    public class UnityEvent<T0>
    {
        UnityAction<T0> listeners;

        public void AddListener(UnityAction<T0> call) => listeners += call;

        public void Invoke(T0 arg0) => listeners?.Invoke(arg0);
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        /// <summary>A click is its Invoke.</summary>
        public UnityEvent onClick { get; } = new UnityEvent();
    }

    public class Image : MonoBehaviour
    {
        /// <summary>
        /// Starts as transparent black here, where Unity's Image starts white.
        /// </summary>
        public Color color;
        public Sprite sprite;
    }

    public class Toggle : MonoBehaviour
    {
        [SerializeField] bool on;

        public UnityEvent<bool> onValueChanged { get; } = new UnityEvent<bool>();

        /// <summary>Setting a new value calls the onValueChanged listeners.</summary>
        public bool isOn
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class ScrollRect : MonoBehaviour
    {
        public float verticalNormalizedPosition;
    }
}

namespace UnityEngine.Pool
{
    public class CollectionPool<TCollection, TItem> where TCollection : class, ICollection<TItem>, new()
    {
        static readonly Stack<TCollection> released = new Stack<TCollection>();

        public static TCollection Get() => released.Count > 0 ? released.Pop() : new TCollection();

        /// <summary>Clears the collection and keeps it for the next Get.</summary>
        public static void Release(TCollection toRelease)
        {
            toRelease.Clear();
            released.Push(toRelease);
        }
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.MonoBehaviour
    {
        public string text;
        public UnityEngine.Color color;
    }

    public class TMP_InputField : UnityEngine.MonoBehaviour
    {
        public string text;
    }
}
