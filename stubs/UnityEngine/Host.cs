// Stand-in for the Unity engine's player loop. One call to Frame runs a frame in the engine's
// order: Start, FixedUpdate with the physics step and the trigger and collision messages, Update,
// coroutines, LateUpdate, then the frame's destroys and scene loads. The host (the example or a
// test) builds the objects a scene would hold, holds the frame's keys, and reads the results.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>The scenes in build order, as the build settings list them.</summary>
        public static string[] buildScenes = new string[0];
        /// <summary>Exceptions the scripts threw; the engine logs them and goes on.</summary>
        public static readonly List<Exception> errors = new List<Exception>();

        static readonly List<GameObject> all = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, float time)> destroys = new List<(Object, float)>();
        static Dictionary<(Collider2D, Collider2D), bool> contacts = new Dictionary<(Collider2D, Collider2D), bool>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        internal static void Register(GameObject go) => all.Add(go);
        internal static List<GameObject> Objects() => all.Where(g => !g.destroyed && !g.isAsset).ToList();

        /// <summary>An object kept out of the scene, as a prefab is: it does not run, and Instantiate copies it into the scene.</summary>
        public static GameObject Prefab(string name) => new GameObject(name) { isAsset = true };

        /// <summary>Opens a scene of the build list as the one the engine starts in; the host then builds its objects.</summary>
        public static void Open(string scene) => SceneManager.Activate(Array.IndexOf(buildScenes, scene));

        /// <summary>Runs count frames with the given keys held.</summary>
        public static void Frames(int count, params KeyCode[] keys)
        {
            for (int i = 0; i < count; i++) Frame(keys);
        }

        public static void Frame(params KeyCode[] keys)
        {
            Input.before = Input.held;
            Input.held = new HashSet<KeyCode>(keys);
            foreach (var action in InputAction.enabledActions.ToList()) action.Read();

            RunStarts();
            ForEachBehaviour("FixedUpdate");
            foreach (var go in Objects())
                if (go.activeInHierarchy) go.GetComponent<Rigidbody2D>()?.Step(Time.deltaTime);
            Contacts();
            RunStarts();
            ForEachBehaviour("Update");
            foreach (var co in coroutines.ToList()) StepCoroutine(co);
            ForEachBehaviour("LateUpdate");

            foreach (var d in destroys.ToList())
                if (d.time <= Time.time) { destroys.Remove(d); DestroyNow(d.obj); }
            foreach (var op in SceneManager.loading.ToList())
            {
                if (op.progress >= 0.9f) { op.isDone = true; op.progress = 1; SceneManager.loading.Remove(op); SceneManager.pending = op.sceneIndex; }
                else op.progress = Math.Min(0.9f, op.progress + 0.3f);
            }
            if (SceneManager.pending is int index)
            {
                SceneManager.pending = null;
                SceneManager.loading.Clear();
                foreach (var go in Objects().Where(g => g.transform.parent == null && !g.keepOnLoad)) DestroyNow(go);
                SceneManager.Activate(index);
            }
            Time.time += Time.deltaTime;
            Time.frameCount++;
        }

        /// <summary>Back to an empty engine: no objects, no keys, time zero, empty PlayerPrefs in a new data folder.</summary>
        public static void Reset()
        {
            foreach (var go in all) { go.destroyed = true; foreach (var c in go.components) c.destroyed = true; }
            all.Clear(); coroutines.Clear(); destroys.Clear(); contacts.Clear(); errors.Clear();
            Input.held = new HashSet<KeyCode>(); Input.before = new HashSet<KeyCode>(); Input.mousePosition = Vector3.zero;
            InputAction.enabledActions.Clear();
            Time.time = 0; Time.frameCount = 0;
            EventSystem.current = null;
            Physics2D.ignored = new bool[32, 32];
            SceneManager.active = new Scene { name = "", buildIndex = -1 };
            SceneManager.pending = null; SceneManager.loading.Clear();
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
            Application.quitRequested = false;
            PlayerPrefs.Unload();
            Steamworks.SteamUserStats.Reset();
        }

        /// <summary>
        /// Scenes are not written, so each unassigned serialized reference of the object's scripts
        /// (public or [SerializeField] fields of engine types) gets a blank placeholder named after the field.
        /// </summary>
        public static void Fill(GameObject go)
        {
            foreach (var c in go.components.ToList())
            {
                if (c.GetType().Assembly == typeof(Object).Assembly) continue;
                for (var t = c.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                        var type = f.FieldType;
                        if (!typeof(Object).IsAssignableFrom(type) || type.Assembly != typeof(Object).Assembly) continue;
                        if ((Object)f.GetValue(c) != null) continue;
                        f.SetValue(c, Placeholder(type, f.Name, go));
                    }
            }
        }

        static Object Placeholder(Type type, string name, GameObject owner)
        {
            if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
                return (Object)Activator.CreateInstance(type, true);
            var go = new GameObject(name);
            go.transform.SetParent(owner.transform, false);
            if (type == typeof(GameObject)) return go;
            if (type == typeof(Transform)) return go.transform;
            if (type == typeof(Collider2D)) type = typeof(BoxCollider2D);
            if (type == typeof(Renderer)) type = typeof(SpriteRenderer);
            return go.AddComponent(type);
        }

        internal static MethodInfo FindMethod(Type type, string name, int args)
        {
            if (methods.TryGetValue((type, name, args), out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
            return methods[(type, name, args)] = m;
        }

        /// <summary>Calls a message on a script if it has one; what it throws is logged, as the engine does.</summary>
        internal static void Send(Component c, string message, params object[] args)
        {
            if (!(c is MonoBehaviour)) return;
            var m = FindMethod(c.GetType(), message, args.Length);
            if (m == null) return;
            try { m.Invoke(c, args); }
            catch (TargetInvocationException e) { Fail(e.InnerException); }
        }

        static void Fail(Exception e)
        {
            errors.Add(e);
            Debug.LogException(e);
        }

        internal static void Wake(Component c)
        {
            if (!(c is Behaviour b) || b.awake) return;
            b.awake = true;
            Send(b, "Awake");
            if (b.enabled && !b.destroyed) Send(b, "OnEnable");
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            foreach (var c in go.components.ToList())
            {
                if (!(c is Behaviour b)) continue;
                if (nowActive) { if (!b.awake) Wake(b); else if (b.enabled) Send(b, "OnEnable"); }
                else if (b.awake && b.enabled) Send(b, "OnDisable");
            }
            if (!nowActive) coroutines.RemoveAll(co => co.owner.gameObject == go);
            foreach (var child in go.transform.children.ToList())
                if (child.gameObject.activeSelf) ActiveChanged(child.gameObject, nowActive);
        }

        static IEnumerable<MonoBehaviour> Running() =>
            Objects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.ToList()).OfType<MonoBehaviour>()
                .Where(b => b.enabled && b.awake && !b.destroyed);

        static void RunStarts()
        {
            foreach (var b in Running().ToList())
                if (!b.started && b.enabled && b.gameObject.activeInHierarchy) { b.started = true; Send(b, "Start"); }
        }

        static void ForEachBehaviour(string message)
        {
            foreach (var b in Running().Where(b => b.started).ToList())
                if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Send(b, message);
        }

        static void Contacts()
        {
            var colliders = Physics2D.Colliders(~0).ToList();
            var now = new Dictionary<(Collider2D, Collider2D), bool>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject || Physics2D.ignored[a.gameObject.layer, b.gameObject.layer]) continue;
                    if (a.bounds.Intersects(b.bounds)) now[(a, b)] = a.isTrigger || b.isTrigger;
                }
            var before = contacts;
            contacts = now;
            foreach (var pair in before)
                if (!now.TryGetValue(pair.Key, out bool trigger) || trigger != pair.Value) Contact(pair.Key, pair.Value, "Exit");
            foreach (var pair in now)
                Contact(pair.Key, pair.Value, before.TryGetValue(pair.Key, out bool was) && was == pair.Value ? "Stay" : "Enter");
        }

        static void Contact((Collider2D a, Collider2D b) pair, bool trigger, string phase)
        {
            Notify(pair.a, pair.b, trigger, phase);
            Notify(pair.b, pair.a, trigger, phase);
        }

        static void Notify(Collider2D self, Collider2D other, bool trigger, string phase)
        {
            if (self.destroyed || !self.gameObject.activeInHierarchy) return;
            object arg = trigger ? (object)other : new Collision2D { collider = other };
            foreach (var c in self.gameObject.components.ToList())
                if (c is MonoBehaviour b && b.awake && !b.destroyed)
                    Send(b, (trigger ? "OnTrigger" : "OnCollision") + phase + "2D", arg);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            Advance(co);
            if (!co.done) coroutines.Add(co);
            return co;
        }

        static void StepCoroutine(Coroutine co)
        {
            if (co.done || !coroutines.Contains(co)) return;
            if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { coroutines.Remove(co); return; }
            bool ready = co.waitingFor switch
            {
                WaitForSeconds _ => Time.time + 1e-4f >= co.waitUntilTime,
                WaitUntil w => w.predicate(),
                Coroutine inner => inner.done,
                AsyncOperation op => op.isDone,
                _ => true,
            };
            if (!ready) return;
            Advance(co);
            if (co.done) coroutines.Remove(co);
        }

        /// <summary>Runs the coroutine to its next yield; nested routines run at once, as in the engine.</summary>
        static void Advance(Coroutine co)
        {
            while (!co.done)
            {
                var top = co.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Fail(e); co.done = true; return; }
                if (co.done) return;
                if (!moved)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) co.done = true;
                    continue;
                }
                co.waitingFor = top.Current;
                if (top.Current is IEnumerator nested) { co.stack.Push(nested); continue; }
                if (top.Current is WaitForSeconds w) co.waitUntilTime = Time.time + w.seconds;
                return;
            }
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (obj != null) destroys.Add((obj, Time.time + t));
        }

        static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                foreach (var child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                bool active = go.activeInHierarchy;
                foreach (var c in go.components.ToList()) DestroyComponent(c, active);
                go.destroyed = true;
                go.transform.parent?.children.Remove(go.transform);
                all.Remove(go);
            }
            else if (obj is Component c && !(c is Transform))
            {
                DestroyComponent(c, c.gameObject.activeInHierarchy);
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c, bool active)
        {
            if (c is Behaviour b && b.awake)
            {
                if (active && b.enabled) Send(b, "OnDisable");
                Send(b, "OnDestroy");
            }
            c.destroyed = true;
            if (c is MonoBehaviour m) coroutines.RemoveAll(co => co.owner == m);
        }

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original is Component comp)
            {
                var goCopy = (GameObject)Clone(comp.gameObject, position, rotation);
                return goCopy.components[comp.gameObject.components.IndexOf(comp)];
            }
            if (!(original is GameObject source)) return original;
            var map = new Dictionary<Object, Object>();
            var copy = CopyTree(source, map);
            foreach (var pair in map)
                if (pair.Value is Component c && !(c is Transform))
                    for (var t = c.GetType(); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                        foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            object v = f.GetValue(pair.Key);
                            f.SetValue(c, v is Object o && map.TryGetValue(o, out var mapped) ? mapped : v);
                        }
            if (position is Vector3 p) copy.transform.position = p;
            if (rotation is Quaternion r) copy.transform.rotation = r;
            copy.activeSelfValue = source.activeSelfValue;
            if (copy.activeInHierarchy) ActiveChanged(copy, true);
            return copy;
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name + (source.transform.parent == null ? "(Clone)" : ""))
            { tag = source.tag, layer = source.layer, activeSelfValue = false };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (var c in source.components.Skip(1))
            {
                var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.gameObjectRef = copy;
                if (c is Behaviour b) ((Behaviour)cc).enabled = b.enabled;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (var child in source.transform.children)
            {
                var childCopy = CopyTree(child.gameObject, map);
                childCopy.activeSelfValue = child.gameObject.activeSelfValue;
                childCopy.transform.SetParent(copy.transform, false);
            }
            return copy;
        }
    }
}
