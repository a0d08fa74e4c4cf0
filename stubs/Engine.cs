// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour and MonoBehaviour with the engine's
// lifecycle messages, coroutines and Invoke. Plain: no serialization, no editor, one scene at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName = "";
        public virtual string name { get => objectName; set => objectName = value; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object o) => o is Object other ? this == other : o is null && this == null;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        public static T Instantiate<T>(T original) where T : Object => Engine.Copy(original, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            Engine.Copy(original, position, rotation);
        public static void Destroy(Object obj, float t = 0f) => Engine.QueueDestroy(obj, t);
        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            // Any object marks its root as kept here, so the whole tree survives scene loads;
            // Unity accepts only root objects and ignores others with a warning.
            if (go != null) go.transform.root.gameObject.keep = true;
        }
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static Object FindObjectOfType(Type type) => Engine.FindAll(type).FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => Engine.FindAll(typeof(T)).Cast<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        internal bool active = true;
        public Transform transform { get; private set; }
        public string tag = "Untagged";
        public GameObject gameObject => this;

        public GameObject(string name) : this(name, Type.EmptyTypes) { }
        public GameObject(string name, params Type[] componentTypes)
        {
            this.name = name;
            transform = componentTypes.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
            foreach (Type t in componentTypes.Where(t => t != typeof(RectTransform) && t != typeof(Transform))) AddComponent(t);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            // SetActive on a destroyed object does nothing here; Unity throws
            // MissingReferenceException.
            if (active == value || destroyed) return;
            bool before = activeInHierarchy;
            active = value;
            Engine.ActiveChanged(this, before);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
            if (type == typeof(RectTransform)) return ToRectTransform();
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour m && activeInHierarchy && Engine.building == 0) Engine.AwakeEnable(m);
            return c;
        }

        // A required RectTransform replaces the plain Transform, keeping its pose and place in the hierarchy.
        RectTransform ToRectTransform()
        {
            if (transform is RectTransform rt) return rt;
            var old = transform;
            rt = new RectTransform { gameObject = this, lp = old.lp, lr = old.lr, ls = old.ls };
            foreach (var child in old.children) { child.parentT = rt; rt.children.Add(child); }
            if (old.parentT != null) old.parentT.children[old.parentT.children.IndexOf(old)] = rt;
            rt.parentT = old.parentT;
            components[0] = transform = rt;
            return rt;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
        public T[] GetComponentsInChildren<T>()
        {
            var list = new List<T>();
            Collect(transform, list);
            return list.ToArray();
        }
        static void Collect<T>(Transform t, List<T> list)
        {
            list.AddRange(t.gameObject.components.Where(c => !c.destroyed).OfType<T>());
            foreach (var child in t.children) Collect(child, list);
        }
        public bool CompareTag(string t) => tag == t;

        /// <summary>
        /// Matches the exact name of an active object; Unity also reads a name containing '/' as a
        /// path through the hierarchy, which this stub treats as a plain name.
        /// </summary>
        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(g => !g.destroyed && g.name == name && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        /// <summary>
        /// Any tag string is accepted here; Unity throws when the tag is not defined in its tag
        /// list.
        /// </summary>
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
        public bool CompareTag(string t) => gameObject.CompareTag(t);
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (this is MonoBehaviour m && gameObject != null && gameObject.activeInHierarchy && Engine.building == 0)
                {
                    if (value) Engine.AwakeEnable(m);
                    else Engine.Disable(m);
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, enableSent, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);
        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            MethodInfo m = Engine.FindMethod(GetType(), methodName);
            var routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
            return Engine.StartCoroutine(this, routine, methodName);
        }
        public void StopCoroutine(string methodName) =>
            Engine.coroutines.Where(c => c.owner == this && c.methodName == methodName).ToList().ForEach(c => c.done = true);

        public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.Call(this, methodName, Time.time + time, -1));
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Call(this, methodName, Time.time + time, repeatRate));
        public void CancelInvoke() => Engine.invokes.RemoveAll(c => c.owner == this);
        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(c => c.owner == this && c.method == methodName);

        public static void print(object message) => Debug.Log(message);
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal bool done;
        internal object waitFor;
        internal float resumeAt;
        internal int steppedFrame;
    }

    public sealed class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>The engine's own state: every object, the frame loop, coroutines, Invoke, Destroy and scene loading.</summary>
    internal static class Engine
    {
        internal sealed class Call
        {
            internal MonoBehaviour owner; internal string method; internal float due, repeat;
            internal Call(MonoBehaviour owner, string method, float due, float repeat) { this.owner = owner; this.method = method; this.due = due; this.repeat = repeat; }
        }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<Call> invokes = new List<Call>();
        internal static List<(Object obj, float due)> destroys = new List<(Object, float)>();
        internal static List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static string activeScene = "", pendingScene;
        internal static int building, frame;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static void Reset()
        {
            foreach (var go in objects) MarkDestroyed(go);
            objects.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear();
            activeScene = ""; pendingScene = null; building = 0; frame = 0;
        }

        internal static IEnumerable<Component> FindAll(Type type) =>
            objects.Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components)
                   .Where(c => type.IsInstanceOfType(c) && !c.destroyed).ToList();

        internal static IEnumerable<MonoBehaviour> Live() =>
            objects.ToArray().Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components.ToArray()).OfType<MonoBehaviour>();

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found)) return found;
            MethodInfo m = null;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .FirstOrDefault(x => x.Name == name);
            return methods[(type, name)] = m;
        }

        /// <summary>Calls a message or an invoked method by name, if the class declares it; an exception is logged, as Unity does.</summary>
        internal static object Send(MonoBehaviour target, string name, object arg = null)
        {
            MethodInfo m = FindMethod(target.GetType(), name);
            if (m == null) return null;
            try { return m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { EngineHost.LogException(e.InnerException, target, name); return null; }
        }

        internal static void AwakeEnable(MonoBehaviour m)
        {
            if (m.destroyed || !m.gameObject.activeInHierarchy) return;
            if (!m.awoken) { m.awoken = true; Send(m, "Awake"); }
            if (m.enabled && !m.enableSent && !m.destroyed && m.gameObject.activeInHierarchy) { m.enableSent = true; Send(m, "OnEnable"); }
        }

        internal static void Disable(MonoBehaviour m)
        {
            if (!m.enableSent) return;
            m.enableSent = false;
            Send(m, "OnDisable");
        }

        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            if (building > 0 || wasActive == go.activeInHierarchy) return;
            if (go.activeInHierarchy) Activate(go); else Deactivate(go);
        }

        internal static void Activate(GameObject go)
        {
            foreach (var m in go.components.ToArray().OfType<MonoBehaviour>()) AwakeEnable(m);
            foreach (var child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf && go.activeInHierarchy) Activate(child.gameObject);
        }

        static void Deactivate(GameObject go)
        {
            foreach (var m in go.components.ToArray().OfType<MonoBehaviour>())
            {
                Disable(m);
                coroutines.Where(c => c.owner == m).ToList().ForEach(c => c.done = true);
            }
            foreach (var child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Deactivate(child.gameObject);
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            var c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            c.steppedFrame = frame;
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { EngineHost.LogException(e, c.owner, c.methodName ?? "coroutine"); more = false; }
            if (!more) { c.done = true; return; }
            c.waitFor = c.routine.Current;
            if (c.waitFor is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
        }

        static bool Ready(Coroutine c)
        {
            if (c.waitFor is WaitForSeconds) return Time.time >= c.resumeAt - 1e-5f;
            if (c.waitFor is Coroutine child) return child.done;
            // Any other yielded value, null included, resumes on the next frame, so a
            // WaitForEndOfFrame, which Unity resumes at the end of the same frame, waits one frame
            // here.
            return c.steppedFrame < frame;
        }

        // ---- destroy ----
        internal static void QueueDestroy(Object obj, float t)
        {
            if (obj is null || obj.destroyed) return;
            destroys.Add((obj, Time.time + t));
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is Component c)
            {
                if (c is MonoBehaviour m && c.gameObject.activeInHierarchy) Disable(m);
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            var go = (GameObject)obj;
            if (go.activeInHierarchy) Deactivate(go);
            go.transform.parentT?.children.Remove(go.transform);
            MarkDestroyed(go);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (var c in go.components) c.destroyed = true;
            foreach (var child in go.transform.children) MarkDestroyed(child.gameObject);
        }

        // ---- instantiate ----
        internal static T Copy<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            building++;
            GameObject copy = CopyTree(source.transform, map).gameObject;
            copy.name = source.name + "(Clone)";
            foreach (var pair in map.Where(p => p.Key is Component).ToList()) CopyFields(pair.Key, pair.Value, map);
            copy.transform.lp = position ?? source.transform.position;
            copy.transform.lr = rotation ?? source.transform.rotation;
            building--;
            if (copy.activeInHierarchy) Activate(copy);
            return (T)map[original];
        }

        static Transform CopyTree(Transform t, Dictionary<Object, Object> map)
        {
            var go = new GameObject(t.gameObject.name, t is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes)
            { tag = t.gameObject.tag, active = t.gameObject.active };
            map[t.gameObject] = go;
            map[t] = go.transform;
            foreach (var c in t.gameObject.components.Skip(1))
            {
                var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.gameObject = go;
                go.components.Add(cc);
                map[c] = cc;
            }
            foreach (var child in t.children)
            {
                var cc = CopyTree(child, map);
                cc.parentT = go.transform;
                go.transform.children.Add(cc);
            }
            return go.transform;
        }

        static readonly HashSet<Type> engineBases = new HashSet<Type> { typeof(Object), typeof(Component), typeof(MonoBehaviour), typeof(object) };

        /// <summary>
        /// Every instance field declared below the engine bases is copied, private and
        /// non-serialized ones included, whereas Unity's Instantiate copies only serialized fields;
        /// references into the copied tree are remapped to their copies.
        /// </summary>
        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
            for (Type t = from.GetType(); !engineBases.Contains(t); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (t == typeof(Behaviour) || f.Name == nameof(Transform.parentT) || f.Name == nameof(Transform.children)) continue;
                    f.SetValue(to, Map(f.GetValue(from), map));
                }
        }

        static object Map(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out var m) ? m : o;
            if (value is Array a)
            {
                var copy = (Array)a.Clone();
                if (typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
                    for (int i = 0; i < copy.Length; i++) copy.SetValue(Map(copy.GetValue(i), map), i);
                return copy;
            }
            // Arrays are cloned with their object elements remapped, but lists and other reference
            // values stay shared with the original, where Unity gives a serialized list its own
            // copy.
            return value;
        }

        // ---- scenes ----
        internal static void LoadNow(string name)
        {
            var scene = scenes.First(s => s.name == name);
            foreach (var go in objects.Where(g => !g.destroyed && g.transform.parent == null && !g.keep).ToList()) DestroyNow(go);
            objects.RemoveAll(g => g.destroyed);
            activeScene = name;
            int first = objects.Count;
            building++;
            try { scene.build(); } finally { building--; }
            foreach (var go in objects.Skip(first).Where(g => g.transform.parent == null).ToList())
                if (go.activeInHierarchy) Activate(go);
        }

        // ---- the frame ----
        internal static void Frame()
        {
            frame++;
            // Each frame advances by the fixed EngineHost.FrameTime scaled by timeScale, not by
            // measured time as in Unity; a timeScale of 0 keeps Time.time still.
            Time.deltaTime = EngineHost.FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;

            foreach (var m in Live().ToList())
                if (!m.started && m.awoken && m.enabled && m.gameObject.activeInHierarchy && !m.destroyed)
                {
                    m.started = true;
                    if (Send(m, "Start") is IEnumerator routine) StartCoroutine(m, routine, "Start");
                }

            // FixedUpdate is sent exactly once per frame, before physics and Update, with the
            // frame's deltaTime; Unity runs it zero or more times per frame on its own fixed
            // timestep.
            ForStarted("FixedUpdate");
            Physics.Step();
            ForStarted("Update");

            foreach (var call in invokes.ToList())
            {
                if (!invokes.Contains(call) || Time.time < call.due - 1e-5f) continue;
                if (call.owner.destroyed) { invokes.Remove(call); continue; }
                if (call.repeat < 0) invokes.Remove(call); else call.due += call.repeat;
                Send(call.owner, call.method);
            }
            foreach (var c in coroutines.ToList())
                if (!c.done && !c.owner.destroyed && c.owner.gameObject.activeInHierarchy && Ready(c)) Step(c);
            coroutines.RemoveAll(c => c.done || c.owner.destroyed);

            ForStarted("LateUpdate");
            Input.Age();

            foreach (var d in destroys.ToList())
                if (Time.time >= d.due - 1e-5f) { destroys.Remove(d); DestroyNow(d.obj); }
            objects.RemoveAll(g => g.destroyed);

            if (pendingScene != null) { string s = pendingScene; pendingScene = null; LoadNow(s); }
        }

        static void ForStarted(string message)
        {
            foreach (var m in Live().ToList())
                if (m.started && m.enabled && !m.destroyed && m.gameObject.activeInHierarchy) Send(m, message);
        }
    }
}
