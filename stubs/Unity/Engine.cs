// Stand-in for the Unity engine: its object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, RectTransform) and the player loop that calls the scripts. Engine is
// the stand-in's own entry: the start registers a builder for each scene index, and Engine loads a
// scene, runs fixed-step frames (physics, input, Start, Update, coroutines, LateUpdate, Destroy,
// scene loads) and sends the application messages. Game time advances only through Frame().
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            if (Dead(a) || Dead(b)) return Dead(a) && Dead(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object other && this == other; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (obj != null) Engine.doomed.Add(obj);
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true;
        public string tag = "Untagged";

        /// <summary>A UI object gets a RectTransform, as with new GameObject(name, typeof(RectTransform)).</summary>
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            var t = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            t.gameObject = this;
            components.Add(t);
            Engine.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Wakes scripts not yet woken but sends no OnEnable or OnDisable, which Unity sends when
        /// an object is turned on or off.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value && activeInHierarchy) Engine.Awake(this);
        }

        /// <summary>
        /// The new script is not woken here, unlike Unity, which calls Awake and OnEnable during
        /// AddComponent on an active object; here it gets Awake only if a later SetActive, Load or
        /// Instantiate reaches this object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (var c in components)
                if (c is T t) return t;
            return null;
        }

        public T[] GetComponents<T>() where T : class { return components.OfType<T>().ToArray(); }

        public T GetComponentInChildren<T>() where T : class
        {
            var own = GetComponent<T>();
            if (own != null) return own;
            foreach (var child in transform.children)
            {
                if (!child.gameObject.activeInHierarchy) continue;
                var found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// The name is compared whole, so a name with '/' never finds a child by hierarchy path as
        /// Unity's Find does.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: turning it off or on sends nothing, where Unity's enabled sends OnDisable
        /// and OnEnable.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) { Console.WriteLine(message); }

        /// <summary>
        /// Returns nothing, where Unity returns a Coroutine handle.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            var r = new Engine.Routine { owner = this, iterator = routine };
            Engine.routines.Add(r);
            Engine.Advance(r);
        }

        /// <summary>Stops the coroutine started with this same iterator object, as Unity does.</summary>
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (var r in Engine.routines)
                if (ReferenceEquals(r.iterator, routine)) r.done = true;
        }
    }

    public class Transform : Component, IEnumerable
    {
        Vector3 local;
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent { get { return parentTransform; } }
        public Vector3 localPosition { get { return local; } set { local = value; } }

        public Vector3 lossyScale
        {
            get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); }
        }

        /// <summary>
        /// No rotation is kept: the world position is the parent's position plus the local position
        /// scaled by the parent's world scale, where Unity also applies the parents' rotation.
        /// </summary>
        public Vector3 position
        {
            get { return parent == null ? local : parent.position + Vector3.Scale(parent.lossyScale, local); }
            set
            {
                if (parent == null) { local = value; return; }
                var s = parent.lossyScale;
                var d = value - parent.position;
                local = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
            }
        }

        public void SetParent(Transform newParent) { SetParent(newParent, true); }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            var world = position;
            var scale = lossyScale;
            if (parent != null) parent.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
            if (!worldPositionStays) return;
            position = world;
            var ps = newParent == null ? new Vector3(1, 1, 1) : newParent.lossyScale;
            localScale = new Vector3(scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
        }

        public void Translate(Vector3 translation) { position = position + translation; }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
    }

    /// <summary>The anchored position is the local position; Moved tells that a script has set it.</summary>
    public class RectTransform : Transform
    {
        public bool Moved { get; private set; }

        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); Moved = true; }
        }
    }

    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator iterator;
            public double resumeAt;
            public long frame;
            public WWW request;
            public bool done;
        }

        public static float Step = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<Object> doomed = new List<Object>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly List<Action> inputs = new List<Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int? pendingScene;
        internal static double time;
        internal static long frame;
        internal static bool mouseDown;

        public static int Scene { get; private set; }
        public static IEnumerable<GameObject> Objects { get { return objects.Where(o => !o.destroyed); } }

        public static void Register(int index, Action build) { scenes[index] = build; }

        internal static void RequestLoad(int index) { pendingScene = index; }

        /// <summary>Destroys the current scene's objects, builds the scene and wakes it.</summary>
        public static void Load(int index)
        {
            foreach (var o in objects) o.destroyed = true;
            objects.Clear();
            routines.Clear();
            doomed.Clear();
            Physics2D.touching.Clear();
            pendingScene = null;
            Scene = index;
            scenes[index]();
            foreach (var o in objects.ToArray())
                if (o.transform.parent == null) Awake(o);
        }

        /// <summary>Keeps a built object out of the scene, as a prefab asset that Instantiate copies.</summary>
        public static void Prefab(GameObject root)
        {
            objects.Remove(root);
            foreach (var child in root.transform.children) Prefab(child.gameObject);
        }

        /// <summary>A player's tap or press, run in the next frame before the scripts' Update.</summary>
        public static void Input(Action action) { inputs.Add(action); }

        public static void Tap() { mouseDown = true; Frame(); }

        public static void Run(float seconds)
        {
            for (long i = (long)Math.Round(seconds / Step); i > 0; i--) Frame();
        }

        public static void Frame()
        {
            frame++;
            time += Step;
            StartNew();
            Physics2D.Simulate(Step);
            foreach (var a in inputs.ToArray()) Guard(a);
            inputs.Clear();
            StartNew();
            var live = objects.Where(o => o.activeInHierarchy).ToArray();
            foreach (var mb in Behaviours(live))
                if (mb.enabled && mb.started) Send(mb, "Update", null);
            foreach (var r in routines.ToArray())
            {
                if (r.done || r.frame == frame) continue;
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) { r.done = true; continue; }
                if (r.request != null) { r.request.Wait(); r.request = null; Advance(r); }
                else if (time >= r.resumeAt - 1e-6) Advance(r);
            }
            routines.RemoveAll(r => r.done);
            foreach (var mb in Behaviours(live))
                if (mb.enabled && mb.started) Send(mb, "LateUpdate", null);
            mouseDown = false;
            foreach (var o in doomed.ToArray()) Remove(o);
            doomed.Clear();
            if (pendingScene == null) return;
            Load(pendingScene.Value);
            Frame();
        }

        /// <summary>OnApplicationPause and OnApplicationQuit for every script, as when the app closes.</summary>
        public static void Quit()
        {
            foreach (var mb in Behaviours(objects.ToArray()))
            {
                Send(mb, "OnApplicationPause", true);
                Send(mb, "OnApplicationQuit", null);
            }
        }

        /// <summary>Start, once, for enabled scripts that have not started, before their first Update.</summary>
        static void StartNew()
        {
            foreach (var mb in Behaviours(objects.ToArray()))
                if (mb.enabled && !mb.started) { mb.started = true; Send(mb, "Start", null); }
        }

        static IEnumerable<MonoBehaviour> Behaviours(IEnumerable<GameObject> gos)
        {
            foreach (var o in gos)
                foreach (var c in o.components.ToArray())
                    if (c is MonoBehaviour mb && !o.destroyed && o.activeInHierarchy) yield return mb;
        }

        internal static void Awake(GameObject o)
        {
            if (!o.activeInHierarchy || !objects.Contains(o)) return;
            foreach (var c in o.components.ToArray())
                if (c is MonoBehaviour mb && !mb.awoken) { mb.awoken = true; Send(mb, "Awake", null); }
            foreach (var child in o.transform.children.ToArray()) Awake(child.gameObject);
        }

        /// <summary>Sends a message to every script of the object.</summary>
        public static void SendMessage(GameObject o, string message, object argument)
        {
            foreach (var c in o.components.ToArray())
                if (c is MonoBehaviour mb) Send(mb, message, argument);
        }

        static void Send(MonoBehaviour mb, string message, object argument)
        {
            var m = Method(mb.GetType(), message);
            if (m == null) return;
            var args = m.GetParameters().Length == 0 ? null : new[] { argument };
            Guard(() => m.Invoke(mb, args));
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found)) return found;
            MethodInfo m = null;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            return methods[(type, name)] = m;
        }

        /// <summary>An exception in a script is printed and the frame goes on.</summary>
        internal static void Guard(Action a)
        {
            try { a(); }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Console.WriteLine(e.GetType().Name + ": " + e.Message);
            }
        }

        internal static void Advance(Routine r)
        {
            r.frame = frame;
            try
            {
                if (!r.iterator.MoveNext()) { r.done = true; return; }
                var y = r.iterator.Current;
                r.request = y as WWW;
                r.resumeAt = time + (y is WaitForSeconds w ? w.seconds : 0);
            }
            catch (Exception e)
            {
                r.done = true;
                Console.WriteLine(e.GetType().Name + ": " + e.Message);
            }
        }

        /// <summary>
        /// Sends no OnDestroy, which Unity sends to the scripts of each object it destroys, on a
        /// scene load as well.
        /// </summary>
        static void Remove(Object o)
        {
            if (o is GameObject go)
            {
                foreach (var child in go.transform.children.ToArray()) Remove(child.gameObject);
                go.transform.SetParent(null, false);
                objects.Remove(go);
                foreach (var c in go.components) c.destroyed = true;
            }
            else if (o is Component c) c.gameObject.components.Remove(c);
            o.destroyed = true;
        }

        internal static Object Clone(Object original)
        {
            var source = original is Component oc ? oc.gameObject : (GameObject)original;
            var map = new Dictionary<Object, Object>();
            var copy = CopyTree(source, map);
            copy.name = source.name + "(Clone)";
            Func<object, object> remap = v => v is Object ob && map.TryGetValue(ob, out var m) ? m : v;
            foreach (var pair in map)
            {
                if (!(pair.Key is Component from) || from is Transform) continue;
                var to = (Component)pair.Value;
                ((Behaviour)to).enabled = ((Behaviour)from).enabled;
                // Every instance field declared below Behaviour is copied, private and
                // non-serialized ones too, where Unity's Instantiate copies only serialized
                // fields; references to objects inside the copied tree are pointed at their
                // copies, as in Unity.
                for (var t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var v = f.GetValue(from);
                        if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
                        {
                            var b = (Array)a.Clone();
                            for (int i = 0; i < b.Length; i++) b.SetValue(remap(b.GetValue(i)), i);
                            v = b;
                        }
                        f.SetValue(to, remap(v));
                    }
                if (to is UI.Button button) button.RemapCalls(remap);
            }
            Awake(copy);
            return map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, source.transform is RectTransform ? typeof(RectTransform) : typeof(Transform));
            copy.tag = source.tag;
            copy.activeSelf = source.activeSelf;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (var c in source.components.Skip(1))
            {
                var n = (Component)Activator.CreateInstance(c.GetType());
                n.gameObject = copy;
                copy.components.Add(n);
                map[c] = n;
            }
            foreach (var child in source.transform.children)
                CopyTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }
    }
}
