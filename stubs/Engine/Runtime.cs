// Stand-in for the Unity player loop: MonoBehaviour messages, coroutines, Invoke, Destroy at the
// end of the frame, Instantiate, and objects read from prefab text. The host (stubs/Player or a
// test) calls Runtime.Frame once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal IEnumerator routine;
        internal object waitFor;
        internal float resumeAt;
        internal bool stopped, done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        internal Func<bool> check = () => true;
        public bool isDone { get { return check(); } }
        /// <summary>
        /// An operation is done as soon as it is made unless check is replaced, so progress jumps
        /// from 0 straight to 1; Unity reports partial progress while loading.
        /// </summary>
        public float progress { get { return isDone ? 1 : 0; } }
    }

    public static class Runtime
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Tuple<Object, float>> destroyQueue = new List<Tuple<Object, float>>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        internal static bool loadingAsset;

        /// <summary>Set by the host: places a loaded level's objects, as its Unity scene holds them.</summary>
        public static Action<string> LevelLoaded;

        class Invocation { public MonoBehaviour owner; public string method; public float at; }

        /// <summary>The frames the host has run.</summary>
        public static int FrameCount { get; private set; }

        /// <summary>Clears the scene and all engine state, for a fresh start in the same process.</summary>
        public static void Reset()
        {
            foreach (var r in roots.ToList()) DestroyNow(r);
            roots.Clear(); behaviours.Clear(); coroutines.Clear(); destroyQueue.Clear(); invokes.Clear();
            Time.time = 0; FrameCount = 0;
        }

        public static IEnumerable<GameObject> Roots { get { return roots.ToList(); } }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            return roots.ToList().SelectMany(r => r.transform.Self()).Select(t => t.gameObject);
        }

        /// <summary>Runs one frame of dt seconds: Start, Update, coroutines, LateUpdate, Invoke, Destroy.</summary>
        public static void Frame(float dt)
        {
            FrameCount++;
            Time.deltaTime = dt;
            Time.time += dt;
            Input.BeginFrame();
            foreach (var b in behaviours.ToList().Where(b => b.isActiveAndEnabled && !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            // Only Start, Update and LateUpdate are sent each frame; Unity's FixedUpdate and OnGUI
            // messages are never sent here.
            foreach (var b in behaviours.ToList()) if (b.isActiveAndEnabled && b.started) Send(b, "Update");
            foreach (var c in coroutines.ToList()) Step(c);
            foreach (var b in behaviours.ToList()) if (b.isActiveAndEnabled && b.started) Send(b, "LateUpdate");
            foreach (var i in invokes.ToList().Where(i => i.at <= Time.time))
            {
                invokes.Remove(i);
                if (i.owner != null && i.owner.isActiveAndEnabled) Call(i.owner, i.method);
            }
            foreach (var d in destroyQueue.ToList().Where(d => d.Item2 <= Time.time))
            {
                destroyQueue.Remove(d);
                DestroyNow(d.Item1);
            }
            coroutines.RemoveAll(c => c.done || c.stopped);
        }

        internal static object Call(MonoBehaviour b, string method)
        {
            // A private message in a base class is called too, as Unity does.
            MethodInfo m = null;
            for (var t = b.GetType(); m == null && t != null; t = t.BaseType)
                m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            if (m == null) return null;
            try { return m.Invoke(b, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }

        internal static void Send(MonoBehaviour b, string message)
        {
            var r = Call(b, message);
            if (r is IEnumerator e) StartCoroutine(b, e);
        }

        internal static void Added(Component c)
        {
            if (!(c is MonoBehaviour b) || c.gameObject.isAsset) return;
            behaviours.Add(b);
            if (c.gameObject.activeInHierarchy) Wake(b);
        }

        static void Wake(MonoBehaviour b)
        {
            if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
            if (b.isActiveAndEnabled) Send(b, "OnEnable");
        }

        internal static void Activate(GameObject go)
        {
            if (go.isAsset) return;
            foreach (var b in go.AllBehaviours().Where(b => b.gameObject.activeInHierarchy)) Wake(b);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (var c in coroutines.Where(c => c.owner == (object)owner && (routine == null || c.routine == routine))) c.stopped = true;
        }

        static bool Waiting(Coroutine c)
        {
            switch (c.waitFor)
            {
                case WaitForSeconds _: return Time.time < c.resumeAt;
                case Coroutine other: return !(other.done || other.stopped);
                case AsyncOperation a: return !a.isDone;
                case WWW www: return !www.isDone;
                // WaitForEndOfFrame and WaitForFixedUpdate fall here, so the coroutine resumes on
                // the next frame after Update, not at the end of this frame or at a fixed step as
                // in Unity.
                default: return false;
            }
        }

        static void Step(Coroutine c)
        {
            if (c.done || c.stopped) return;
            if (c.owner == null || !c.owner.gameObject.activeInHierarchy) { c.stopped = true; return; }
            if (c.waitFor != null)
            {
                if (Waiting(c)) return;
                c.waitFor = null;
            }
            while (c.stack.Count > 0)
            {
                var top = c.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); c.done = true; return; }
                if (!moved) { c.stack.Pop(); continue; }
                var y = top.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                // Counts in time advanced by Frame, with no time scale, whereas Unity's
                // WaitForSeconds is scaled by Time.timeScale.
                if (y is WaitForSeconds s) c.resumeAt = Time.time + s.seconds;
                c.waitFor = y;
                return;
            }
            c.done = true;
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time)
        {
            invokes.Add(new Invocation { owner = owner, method = method, at = Time.time + time });
        }

        internal static void CancelInvoke(MonoBehaviour owner)
        {
            invokes.RemoveAll(i => i.owner == (object)owner);
        }

        internal static void Destroy(Object obj, float t) { destroyQueue.Add(Tuple.Create(obj, Time.time + t)); }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (var t in go.transform.Self().Reverse().ToList())
                    foreach (var c in t.gameObject.components.ToList()) DestroyComponent(c);
                foreach (var t in go.transform.Self().ToList()) t.gameObject.destroyed = true;
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                roots.Remove(go);
            }
            else if (obj is Transform tf) DestroyNow(tf.gameObject);
            else if (obj is Component c) { DestroyComponent(c); c.gameObject.components.Remove(c); }
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour b && behaviours.Remove(b))
            {
                if (b.isActiveAndEnabled) Send(b, "OnDisable");
                if (b.awoken) Send(b, "OnDestroy");
                StopCoroutines(b, null);
                CancelInvoke(b);
            }
            c.destroyed = true;
        }

        /// <summary>Destroys every scene object not kept by DontDestroyOnLoad, as loading a scene does.</summary>
        internal static void LoadScene(string name)
        {
            Debug.Log("load scene " + name);
            // Destruction happens during the call, while Unity finishes loading a scene at the
            // next frame.
            foreach (var r in roots.ToList().Where(r => !r.keep)) DestroyNow(r);
            LevelLoaded?.Invoke(name);
        }

        // Instantiate: copies the tree, its components' public and [SerializeField] fields, and
        // points references into the copied tree at the copies.
        internal static Object Clone(Object original, Transform parent)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var go = original as GameObject ?? (original as Component)?.gameObject;
            // An object that is neither a game object nor a component comes back as a fresh
            // instance carrying only the name; Unity copies its serialized data too.
            if (go == null) { var o = (Object)Activator.CreateInstance(original.GetType()); o.name = original.name; return o; }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var copy = CloneTree(go, map);
            copy.name = go.name + "(Clone)";
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToList())
                CopyFields((Component)pair.Key, (Component)pair.Value, map);
            copy.transform.SetParent(parent, false);
            Activate(copy);
            return original is GameObject ? copy : (Object)map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
        {
            var dst = new GameObject(src.name, false) { tag = src.tag, layer = src.layer };
            roots.Remove(dst);
            dst.activeSelfFlag = src.activeSelfFlag;
            map[src] = dst;
            map[src.transform] = dst.transform;
            dst.transform.localPosition = src.transform.localPosition;
            dst.transform.localRotation = src.transform.localRotation;
            dst.transform.localScale = src.transform.localScale;
            foreach (var c in src.components.Where(c => !(c is Transform)))
            {
                var n = (Component)Activator.CreateInstance(c.GetType());
                n.gameObject = dst;
                dst.components.Add(n);
                map[c] = n;
            }
            foreach (var child in src.transform.children)
            {
                var cc = CloneTree(child.gameObject, map);
                cc.transform.SetParent(dst.transform, false);
            }
            foreach (var c in dst.components.OfType<MonoBehaviour>()) behaviours.Add(c);
            return dst;
        }

        static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
        {
            if (src is Behaviour sb) ((Behaviour)dst).enabled = sb.enabled;
            for (var t = src.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    f.SetValue(dst, Remap(f.GetValue(src), map));
                }
        }

        static object Remap(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            if (map.TryGetValue(v, out var m)) return m;
            if (v is Array a && !(v is byte[]))
            {
                var n = (Array)a.Clone();
                for (int i = 0; i < n.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
                return n;
            }
            if (v is IList l && v.GetType().IsGenericType)
            {
                var n = (IList)Activator.CreateInstance(v.GetType());
                foreach (var x in l) n.Add(Remap(x, map));
                return n;
            }
            // Other values, such as instances of plain classes, are shared between original and
            // copy, where Unity's serialization gives the copy its own.
            return v;
        }

        // Prefab text: one node a line, "path: Component, Component"; "." is the root.
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        public static Type FindType(string name)
        {
            if (types.TryGetValue(name, out var t)) return t;
            t = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch { return new Type[0]; } })
                .FirstOrDefault(x => (x.FullName == name || x.Name == name) && typeof(Component).IsAssignableFrom(x));
            return types[name] = t;
        }

        internal static GameObject ParsePrefab(string name, string text)
        {
            loadingAsset = true;
            try
            {
                var root = new GameObject(name);
                var references = new List<Tuple<Component, string>>();
                foreach (var raw in text.Split('\n'))
                {
                    var line = raw.Trim();
                    if (line.Length == 0 || line.StartsWith("#")) continue;
                    int colon = line.IndexOf(':');
                    var path = (colon < 0 ? line : line.Substring(0, colon)).Trim();
                    var node = root.transform;
                    if (path != ".")
                        foreach (var part in path.Split('/'))
                        {
                            var next = node.Find(part);
                            if (next == null)
                            {
                                next = new GameObject(part).transform;
                                next.SetParent(node, false);
                            }
                            node = next;
                        }
                    if (colon < 0) continue;
                    // A component may name the nodes its inspector fields point at, Type(field=path; list=path|path),
                    // or give a plain value, Type(field=value).
                    foreach (Match m in Regex.Matches(line.Substring(colon + 1), @"([\w.]+)\s*(?:\(([^)]*)\))?"))
                    {
                        var type = FindType(m.Groups[1].Value);
                        if (type == null) { Debug.LogWarning("prefab " + name + ": no component " + m.Groups[1].Value); continue; }
                        var component = node.gameObject.AddComponent(type);
                        if (m.Groups[2].Success) references.Add(Tuple.Create(component, m.Groups[2].Value));
                    }
                }
                foreach (var r in references)
                    foreach (var assignment in r.Item2.Split(';').Where(a => a.Contains('=')))
                    {
                        var key = assignment.Split('=')[0].Trim();
                        var field = r.Item1.GetType().GetField(key, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                        // A field or property of a plain type takes its value from the text: UIToggle(group=1).
                        var property = field == null ? r.Item1.GetType().GetProperty(key) : null;
                        var plain = field?.FieldType ?? property?.PropertyType;
                        if (plain == typeof(string) || plain.IsPrimitive || plain.IsEnum)
                        {
                            var given = assignment.Substring(assignment.IndexOf('=') + 1).Trim();
                            var v = plain.IsEnum ? Enum.Parse(plain, given) : Convert.ChangeType(given, plain, System.Globalization.CultureInfo.InvariantCulture);
                            if (field != null) field.SetValue(r.Item1, v); else property.SetValue(r.Item1, v);
                            continue;
                        }
                        var targets = assignment.Split('=')[1].Split('|').Select(p => p.Trim() == "." ? root.transform : root.transform.Find(p.Trim())).ToArray();
                        if (!field.FieldType.IsArray) { field.SetValue(r.Item1, Reference(targets[0], field.FieldType)); continue; }
                        var array = Array.CreateInstance(field.FieldType.GetElementType(), targets.Length);
                        for (int i = 0; i < targets.Length; i++) array.SetValue(Reference(targets[i], field.FieldType.GetElementType()), i);
                        field.SetValue(r.Item1, array);
                    }
                return root;
            }
            finally { loadingAsset = false; }
        }

        static object Reference(Transform node, Type type)
        {
            if (node == null) return null;
            return type == typeof(GameObject) ? node.gameObject : type == typeof(Transform) ? (object)node : node.GetComponent(type);
        }

        internal static string ResourcesFolder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }
    }
}
