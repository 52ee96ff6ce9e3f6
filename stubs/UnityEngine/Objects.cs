// Stand-in for the Unity engine's object model (UnityEngine): plain and headless, just enough
// for the game's scripts to run outside Unity. PlayerLoop runs their magic methods.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        readonly int instanceId = ++lastId;
        internal bool destroyed;
        string objectName = "";

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public int GetInstanceID() { return instanceId; }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }

        public override int GetHashCode() { return instanceId; }

        public static Object Instantiate(Object original)
        {
            GameObject template = original as GameObject;
            // Unity copies any object, but here only a GameObject loaded as a prefab from
            // Resources can be copied, and anything else throws.
            if (template == null || template.source == null)
                throw new NotSupportedException("Only prefabs loaded from Resources are instantiated: " + original);
            return Prefab.Build(template.source, false);
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        public static void Destroy(Object obj) { PlayerLoop.Destroy(obj); }

        // There is one scene and it is never unloaded.
        public static void DontDestroyOnLoad(Object target) { }

        public static Object FindObjectOfType(Type type)
        {
            return PlayerLoop.Live().SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Newtonsoft.Json.Linq.JObject source; // set on a prefab loaded from Resources
        internal readonly bool isAsset;               // a prefab: not in the scene, nothing runs
        bool active = true;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            AddComponent(typeof(Transform));
            if (!asset) PlayerLoop.objects.Add(this);
        }

        public Transform transform { get; private set; }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
            if (activeInHierarchy) PlayerLoop.Awake(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(required.type) == null) AddComponent(required.type);
            Component component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            Transform old = transform;
            if (component is Transform t)
            {
                transform = t;
                if (old != null) t.TakePlaceOf(old);
                components.Remove(old);
                components.Insert(0, t);
            }
            else components.Add(component);
            if (activeInHierarchy) PlayerLoop.Awake(this);
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

        /// <summary>
        /// Inactive children are searched too here, while Unity's GetComponentInChildren without
        /// includeInactive returns only components on active objects.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T own = GetComponent<T>();
            if (own != null) return own;
            foreach (Transform child in transform.children)
            {
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default(T);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        // As in Unity, the routine runs at once up to its first yield.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(routine);
            coroutines.Add(coroutine);
            coroutine.Step(this);
            return coroutine;
        }
    }

    public sealed class Coroutine
    {
        readonly IEnumerator routine;
        internal object waitingFor;
        internal bool done;
        int yieldedIn;

        internal Coroutine(IEnumerator routine) { this.routine = routine; }

        internal bool Ready(bool endOfFrame)
        {
            if (waitingFor is WaitForEndOfFrame) return endOfFrame;
            // As in Unity, a yield resumes in a later frame than the one it was made in.
            return !endOfFrame && yieldedIn < Time.frameCount && (!(waitingFor is Coroutine inner) || inner.done);
        }

        internal void Step(MonoBehaviour owner)
        {
            try
            {
                yieldedIn = Time.frameCount;
                if (routine.MoveNext()) waitingFor = routine.Current;
                else done = true;
            }
            catch (Exception e)
            {
                done = true;
                Debug.LogException(e, owner);
            }
        }
    }

    public sealed class WaitForEndOfFrame { }

    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                // Setting parent keeps localPosition here, so the world position moves; Unity's
                // parent setter keeps the world position.
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }

        public Vector3 position
        {
            // Parents add only their position here; Unity's world position also applies each
            // parent's rotation and scale.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public int childCount { get { return children.Count; } }

        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

        // A path of child names separated by '/', as "background/front".
        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string part in path.Split('/'))
            {
                found = found.children.FirstOrDefault(c => c.name == part);
                if (found == null) return null;
            }
            return found;
        }

        public Transform FindChild(string path) { return Find(path); }

        public void SetAsLastSibling()
        {
            if (parentTransform == null) return;
            parentTransform.children.Remove(this);
            parentTransform.children.Add(this);
        }

        internal void TakePlaceOf(Transform old)
        {
            localPosition = old.localPosition;
            localScale = old.localScale;
            children = old.children;
            foreach (Transform child in children) child.parentTransform = this;
            parentTransform = old.parentTransform;
            if (parentTransform != null) parentTransform.children[parentTransform.children.IndexOf(old)] = this;
        }
    }

    // Pivot and anchors stay at the centre, so the offsets follow from position and size.
    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
        public Vector2 sizeDelta;

        public Vector2 offsetMin
        {
            get { return anchoredPosition - sizeDelta * 0.5f; }
            set { SetOffsets(value, offsetMax); }
        }

        public Vector2 offsetMax
        {
            get { return anchoredPosition + sizeDelta * 0.5f; }
            set { SetOffsets(offsetMin, value); }
        }

        void SetOffsets(Vector2 min, Vector2 max)
        {
            sizeDelta = max - min;
            anchoredPosition = (min + max) * 0.5f;
        }
    }

    /// <summary>
    /// Prefab loading here sets any named field, marked or not, while Unity serializes private
    /// fields only when they carry this attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type type;

        public RequireComponent(Type type) { this.type = type; }
    }
}
