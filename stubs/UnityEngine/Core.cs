// Stand-in for the Unity engine: objects, components, the scene, the lifecycle callbacks,
// coroutines and the frame loop, as far as src/, the example and the tests use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;
        public virtual string name { get => objectName; set => objectName = value; }
        public override string ToString() => name;

        static bool IsNull(Object o) => o is null || o.destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object o) => o is Object other ? this == other : o is null && IsNull(this);
        public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);

        /// <summary>
        /// A component passed here makes Clone read the name of null and throw, where Unity would
        /// copy that component's game object and return the copy's matching component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var copy = Engine.Clone(original as GameObject, null);
            Engine.WakeTree(copy);
            return copy as T;
        }

        /// <summary>
        /// Removal waits for the end of Frame and runs no callback, so OnDisable and OnDestroy
        /// never run here, whereas Unity calls both on a destroyed behaviour.
        /// </summary>
        public static void Destroy(Object obj) => Engine.destroyQueue.Add(obj);

        public static void DontDestroyOnLoad(Object obj) => ((obj as Component)?.gameObject ?? (GameObject)obj).kept = true;

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.SceneComponents().OfType<T>().FirstOrDefault(c => !(c is Behaviour b) || b.enabled);

        internal Object MemberCopy() => (Object)MemberwiseClone();
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool kept, isActive = true;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            // Every game object gets a RectTransform, where Unity gives a plain Transform to
            // objects that are not UI elements.
            transform = new RectTransform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf => isActive;
        public bool activeInHierarchy => isActive && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (isActive == value) return;
            var tree = Engine.Tree(this).ToList();
            var before = tree.Select(g => g.activeInHierarchy).ToList();
            isActive = value;
            for (int i = 0; i < tree.Count; i++)
                if (before[i] != tree[i].activeInHierarchy && Engine.InScene(tree[i]))
                {
                    if (before[i]) Engine.Deactivate(tree[i]);
                    else Engine.Activate(tree[i]);
                }
        }

        public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)(type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) is null
                ? RuntimeHelpers.GetUninitializedObject(type) : Activator.CreateInstance(type, true));
            c.gameObject = this;
            components.Add(c);
            if (!Engine.building && activeInHierarchy && Engine.InScene(this)) Engine.Wake(c);
            return c;
        }

        /// <summary>
        /// A tag that no object carries gives an empty array here, and FindGameObjectWithTag gives
        /// null, whereas Unity throws when the tag is not defined in the project.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }
    }

    public class Behaviour : Component
    {
        bool disabled;
        internal bool awoken, started;

        public bool enabled
        {
            get => !disabled;
            set
            {
                if (disabled != value) return;
                disabled = !value;
                if (awoken && gameObject.activeInHierarchy) Engine.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);

        public Coroutine StartCoroutine(string methodName)
        {
            var method = Engine.Method(GetType(), methodName, 0);
            return Engine.StartCoroutine(this, (IEnumerator)method.Invoke(this, null), methodName);
        }

        public void StopCoroutine(string methodName)
        {
            foreach (var c in Engine.coroutines.Where(c => c.owner == (object)this && c.name == methodName)) c.done = true;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal string name;
        internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal Func<bool> ready;
        internal bool endOfFrame, done;
        internal int yieldFrame;
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class WaitForSecondsRealtime : YieldInstruction
    {
        internal float seconds;
        public WaitForSecondsRealtime(float time) => seconds = time;
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    /// <summary>The host's side of the engine: the scene, the build list and the frame loop.</summary>
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<Object> destroyQueue = new List<Object>();
        internal static bool building;
        internal static SceneManagement.Scene active;
        static readonly List<(string name, Action build)> buildList = new List<(string, Action)>();
        static AsyncOperation loading;
        static SceneManagement.Scene loadTarget;
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        public const float FrameTime = 1f / 60f;

        public static void AddScene(string name, Action build) => buildList.Add((name, build));

        public static int SceneIndex(string name) => buildList.FindIndex(s => s.name == name);

        /// <summary>Removes every object, kept ones too, and builds the scene as Play would.</summary>
        public static void Start(int index)
        {
            foreach (var g in objects) g.destroyed = true;
            objects.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            loading = null;
            Time.timeScale = 1;
            Build(index);
        }

        /// <summary>Makes an object and its children an asset kept outside the scene.</summary>
        public static void Asset(GameObject root)
        {
            foreach (var g in Tree(root)) objects.Remove(g);
        }

        public static IEnumerable<GameObject> Objects => objects.ToList();

        public static void Frame()
        {
            Time.frameCount++;
            Time.realClock += FrameTime;
            Time.clock += FrameTime * Time.timeScale;
            foreach (var b in Live()) if (!b.started) { b.started = true; Call(b, "Start"); }
            // FixedUpdate runs exactly once each 1/60-second frame, where Unity runs it on its own
            // fixed timestep, zero or more times a frame.
            foreach (var b in Live()) if (b.started) Call(b, "FixedUpdate");
            foreach (var b in Live()) if (b.started) Call(b, "Update");
            Resume(false);
            foreach (var b in Live()) if (b.started) Call(b, "LateUpdate");
            Resume(true);
            foreach (var obj in destroyQueue.ToList()) Remove(obj);
            destroyQueue.Clear();
            if (loading != null) Load();
        }

        internal static AsyncOperation LoadAsync(int index)
        {
            loadTarget = new SceneManagement.Scene(buildList[index].name, index);
            return loading = new AsyncOperation();
        }

        static void Load()
        {
            // Loading takes frames. Progress rises by 0.3 each Frame, through 0.3, 0.6 and 0.9,
            // and the next Frame swaps the scene, whereas Unity's pace follows the real load work.
            if (loading.progress < 0.9f)
            {
                loading.progress = Math.Min(0.9f, loading.progress + 0.3f);
                return;
            }
            var op = loading;
            loading = null;
            foreach (var g in objects.Where(g => g.transform.parent is null && !g.kept).ToList()) Remove(g);
            Build(loadTarget.buildIndex);
            op.isDone = true;
        }

        static void Build(int index)
        {
            active = new SceneManagement.Scene(buildList[index].name, index);
            int first = objects.Count;
            building = true;
            try { buildList[index].build(); }
            finally { building = false; }
            WakeAll(objects.Skip(first));
        }

        internal static bool InScene(GameObject g) => objects.Contains(g);

        internal static IEnumerable<GameObject> Tree(GameObject root) =>
            new[] { root }.Concat(root.transform.children.SelectMany(t => Tree(t.gameObject)));

        internal static IEnumerable<Component> SceneComponents() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(c => !c.destroyed);

        static IEnumerable<Behaviour> Live() =>
            objects.ToList().SelectMany(g => g.components.ToList()).OfType<MonoBehaviour>()
                .Where(b => b.awoken && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy);

        internal static void Wake(Component c)
        {
            if (!(c is MonoBehaviour b) || b.awoken) return;
            b.awoken = true;
            Call(b, "Awake");
            if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
        }

        internal static void WakeTree(GameObject root)
        {
            if (!building && InScene(root)) WakeAll(Tree(root));
        }

        /// <summary>Awake and OnEnable for the objects still active in hierarchy when their turn comes.</summary>
        static void WakeAll(IEnumerable<GameObject> gameObjects)
        {
            foreach (var g in gameObjects.ToList())
                foreach (var c in g.components.ToList()) if (g.activeInHierarchy) Wake(c);
        }

        internal static void Activate(GameObject g)
        {
            foreach (var c in g.components.ToList())
            {
                if (building || !g.activeInHierarchy) return;
                if (c is MonoBehaviour b && b.awoken) { if (b.enabled) Call(b, "OnEnable"); }
                else Wake(c);
            }
        }

        internal static void Deactivate(GameObject g)
        {
            foreach (var c in coroutines.Where(c => c.owner.gameObject == g)) c.done = true;
            if (building) return;
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList()) if (b.awoken && b.enabled) Call(b, "OnDisable");
        }

        static void Remove(Object obj)
        {
            if (obj is GameObject g)
            {
                g.transform.parent = null;
                foreach (var t in Tree(g).ToList())
                {
                    t.destroyed = true;
                    foreach (var c in t.components) c.destroyed = true;
                    objects.Remove(t);
                }
            }
            else if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else if (obj != null) obj.destroyed = true;
            coroutines.RemoveAll(c => c.owner.destroyed);
        }

        internal static GameObject Clone(GameObject original, Transform parent)
        {
            var copy = new GameObject(original.name + (parent is null ? "(Clone)" : ""));
            copy.tag = original.tag;
            copy.isActive = original.isActive;
            var t = copy.transform;
            t.position = original.transform.position;
            t.rotation = original.transform.rotation;
            t.localScale = original.transform.localScale;
            t.parent = parent;
            foreach (var c in original.components.Skip(1))
            {
                // The copy is shallow: a field pointing at a component or child of the original
                // still points at the original, where Unity remaps such references to the clone's
                // own objects.
                var cc = (Component)c.MemberCopy();
                cc.gameObject = copy;
                if (cc is Behaviour b) b.awoken = b.started = false;
                copy.components.Add(cc);
            }
            foreach (var child in original.transform.children.ToList()) Clone(child.gameObject, t);
            return copy;
        }

        internal static MethodInfo Method(Type type, string name, int parameters)
        {
            var key = (type, name, parameters);
            if (methods.TryGetValue(key, out var m)) return m;
            for (var ty = type; ty != null && m == null; ty = ty.BaseType)
                m = ty.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == parameters);
            return methods[key] = m;
        }

        /// <summary>Calls a callback by name, as Unity does; an exception is printed and play goes on.</summary>
        public static void Call(Component target, string name, object arg = null)
        {
            var m = Method(target.GetType(), name, 0);
            var args = (object[])null;
            if (arg != null && Method(target.GetType(), name, 1) is MethodInfo m1) { m = m1; args = new[] { arg }; }
            if (m == null) return;
            try
            {
                var result = m.Invoke(target, args);
                if (result is IEnumerator e && target is MonoBehaviour mb) StartCoroutine(mb, e, null);
            }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        static void Report(Exception e) => Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace?.Split('\n')[0]);

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Console.Error.WriteLine("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, name = name };
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Resume(bool endOfFrame)
        {
            foreach (var c in coroutines.ToList())
                if (!c.done && c.endOfFrame == endOfFrame && (endOfFrame || c.yieldFrame < Time.frameCount) && (c.ready == null || c.ready()))
                    Step(c);
            coroutines.RemoveAll(c => c.done);
        }

        static void Step(Coroutine c)
        {
            c.endOfFrame = false;
            c.ready = null;
            while (!c.done)
            {
                object current;
                try
                {
                    if (!c.stack.Peek().MoveNext())
                    {
                        c.stack.Pop();
                        c.done = c.stack.Count == 0;
                        continue;
                    }
                    current = c.stack.Peek().Current;
                }
                catch (Exception e)
                {
                    Report(e);
                    c.done = true;
                    return;
                }
                if (current is IEnumerator nested) { c.stack.Push(nested); continue; }
                c.yieldFrame = Time.frameCount;
                switch (current)
                {
                    case WaitForSeconds w:
                        double at = Time.clock + w.seconds - 1e-4;
                        c.ready = () => Time.clock >= at;
                        break;
                    case WaitForSecondsRealtime w:
                        double real = Time.realClock + w.seconds - 1e-4;
                        c.ready = () => Time.realClock >= real;
                        break;
                    case WaitForEndOfFrame _:
                        c.endOfFrame = true;
                        break;
                    case AsyncOperation op:
                        c.ready = () => op.isDone;
                        break;
                    case Coroutine other:
                        c.ready = () => other.done;
                        break;
                }
                return;
            }
        }
    }
}
