// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform): objects, components and the hierarchy, run by Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Objects compare equal to null once destroyed, and each GameObject owns a component list
    /// headed by its Transform; lookups, activation changes, waking, destruction and coroutines go
    /// through Host, which keeps the object registry.
    /// </summary>
    public class Object
    {
        static int nextId;
        readonly int id = ++nextId;
        internal bool destroyed;
        string _name = "";

        public virtual string name { get => _name; set => _name = value; }

        /// <summary>A destroyed object compares equal to null, as in the engine.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object o) => o is Object u ? this == u : o is null && destroyed;
        public override int GetHashCode() => id;
        public override string ToString() => name;

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => (T)Host.Clone(original, position, rotation);
        public static void Destroy(Object obj, float t = 0) => Host.ScheduleDestroy(obj, t);
        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.keepOnLoad = true;
        }
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static Object FindObjectOfType(Type type)
        {
            foreach (var go in Host.Objects())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) return go;
                var c = go.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true, keepOnLoad, isAsset;
        public Transform transform { get; }
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObjectRef = this };
            components.Add(transform);
            Host.Register(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => activeSelfValue;
        public bool activeInHierarchy => activeSelfValue && !destroyed && !isAsset
            && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == activeSelfValue) return;
            bool was = activeInHierarchy;
            activeSelfValue = value;
            if (was != activeInHierarchy) Host.ActiveChanged(this, !was);
        }

        public bool CompareTag(string t) => tag == t;
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
        public T[] GetComponents<T>() => components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray();
        public T GetComponentInChildren<T>()
        {
            var own = GetComponent(typeof(T));
            if (own != null) return (T)(object)own;
            foreach (var child in transform.children)
            {
                if (!child.gameObject.activeInHierarchy) continue;
                var found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default;
        }
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.type) == null) AddComponent(r.type);
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObjectRef = this;
            components.Add(c);
            if (activeInHierarchy) Host.Wake(c);
            return c;
        }

        /// <summary>
        /// Matches the whole name only, so a path such as "Parent/Child" finds nothing in this
        /// stub, while Unity's Find also follows hierarchy paths.
        /// </summary>
        public static GameObject Find(string name) =>
            Host.Objects().FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        /// <summary>
        /// A tag that no object carries gives null in this stub, while Unity throws a
        /// UnityException when the tag is not defined in the project.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            Host.Objects().FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
        /// <summary>
        /// Likewise gives an empty array for an unknown tag, where Unity throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Host.Objects().Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        internal GameObject gameObjectRef;
        public GameObject gameObject => gameObjectRef;
        public Transform transform => gameObjectRef.transform;
        public override string name { get => gameObjectRef.name; set => gameObjectRef.name = value; }
        public string tag { get => gameObjectRef.tag; set => gameObjectRef.tag = value; }
        public T GetComponent<T>() => gameObjectRef.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObjectRef.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        internal bool awake, started;
        public bool enabled
        {
            get => _enabled;
            set
            {
                if (value == _enabled) return;
                _enabled = value;
                if (awake && gameObject.activeInHierarchy) Host.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
        public Coroutine StartCoroutine(string methodName)
        {
            var m = Host.FindMethod(GetType(), methodName, 0);
            if (m == null) throw new MissingMethodException(GetType().Name, methodName);
            return Host.StartCoroutine(this, (IEnumerator)m.Invoke(this, null));
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get => _parent; set => SetParent(value); }
        public Transform root => _parent == null ? this : _parent.root;

        public Vector3 lossyScale => _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale);
        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.TransformPoint(localPosition);
            set => localPosition = _parent == null ? value : _parent.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => _parent == null ? localRotation : _parent.rotation * localRotation;
            set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 right => rotation * Vector3.right;

        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale, q = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(s.x == 0 ? 0 : q.x / s.x, s.y == 0 ? 0 : q.y / s.y, s.z == 0 ? 0 : q.z / s.z);
        }
        public Vector3 TransformDirection(Vector3 d) => rotation * d;
        public void Rotate(Vector3 euler) => localRotation = localRotation * Quaternion.Euler(euler);

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position, scale = lossyScale; Quaternion rot = rotation;
            bool was = gameObject.activeInHierarchy, kept = root.gameObject.keepOnLoad;
            _parent?.children.Remove(this);
            _parent = p;
            p?.children.Add(this);
            // An object taken out of the hierarchy stays in the scene it was in: a child of a kept root stays kept.
            if (p == null) gameObject.keepOnLoad = kept;
            if (worldPositionStays)
            {
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                position = pos; rotation = rot; localScale = new Vector3(scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
            }
            if (was != gameObject.activeInHierarchy) Host.ActiveChanged(gameObject, !was);
        }
    }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitingFor;
        internal float waitUntilTime;
        internal bool done;
    }

    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitUntil : YieldInstruction
    {
        internal Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
    }
}
