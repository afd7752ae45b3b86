// Stand-in for the Unity player loop. Not Unity: the host (example/) calls Engine.Step() once a frame and
// registers a builder per scene. It runs Awake/OnEnable/Start, FixedUpdate, physics, mouse events, Update,
// coroutines and Invoke timers, LateUpdate and destroys, in Unity's order, and copies objects for Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Timer { public string method; public float at; }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Component> pendingAwake = new List<Component>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
        static readonly List<KeyValuePair<string, Action>> levels = new List<KeyValuePair<string, Action>>();
        static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();
        static string pendingLevel;
        static bool inFrame;

        /// <summary>Where the engine prints what a player would notice (logs, sounds, scene loads).</summary>
        public static TextWriter Out = Console.Out;
        /// <summary>Exceptions thrown by the game's code, as Unity would have logged them.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();
        public static int frameCount { get; private set; }
        public static bool quitRequested;

        public static void Print(string line) { Out.WriteLine(line); }

        // ---- host API ----
        public static void RegisterLevel(string name, Action builder) { levels.Add(new KeyValuePair<string, Action>(name, builder)); }
        public static void RegisterResource(string path, Object template) { resources[path] = template; }

        /// <summary>Turns a built object tree into a template: never run, never found, copied by Instantiate.</summary>
        public static T Prefab<T>(T obj) where T : Object
        {
            GameObject root = obj as GameObject ?? ((Component)(object)obj).gameObject;
            foreach (Transform t in Subtree(root.transform)) { t.gameObject.isPrefab = true; objects.Remove(t.gameObject); }
            pendingAwake.RemoveAll(c => c.go.isPrefab);
            behaviours.RemoveAll(c => c.go.isPrefab);
            return obj;
        }

        /// <summary>The app went to the background (true) or came back (false).</summary>
        public static void ApplicationPause(bool paused)
        {
            foreach (MonoBehaviour mb in Behaviours().ToList()) if (Runnable(mb)) Call(mb, "OnApplicationPause", paused);
        }

        /// <summary>Clears every object, level, resource and timer: a test starts from nothing.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
            objects.Clear(); pendingAwake.Clear(); behaviours.Clear(); pendingDestroy.Clear(); levels.Clear(); resources.Clear();
            Errors.Clear(); pendingLevel = null; frameCount = 0; quitRequested = false;
            Time.Reset(); Input.Reset(); Physics.Reset(); Application.loadedLevelName = null; Application.loadedLevel = -1;
        }

        public static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed).ToList(); }

        // ---- the frame ----
        public static void Step()
        {
            inFrame = true;
            frameCount++;
            Time.Advance();
            Input.BeginFrame();
            FlushAwake();
            foreach (MonoBehaviour mb in Behaviours().ToList())
                if (Runnable(mb) && !mb.started) { mb.started = true; Call(mb, "Start", null); }
            FlushAwake();
            if (Time.timeScale > 0f)
            {
                // FixedUpdate and the physics step run once a frame here, with that frame's
                // deltaTime; Unity runs them zero or more times a frame at the fixed step
                // Time.fixedDeltaTime.
                Each("FixedUpdate");
                Physics.Simulate(Time.deltaTime);
            }
            Input.SendMouseEvents();
            Each("Update");
            foreach (MonoBehaviour mb in Behaviours().ToList()) { TickCoroutines(mb); TickInvokes(mb); }
            Each("LateUpdate");
            DoDestroys();
            inFrame = false;
            if (pendingLevel != null) { string l = pendingLevel; pendingLevel = null; LoadLevelNow(l); }
            Input.EndFrame();
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour mb in Behaviours().ToList())
                if (Methods(mb.GetType(), message).Length > 0 && Runnable(mb) && mb.started) Call(mb, message, null);
        }

        static IEnumerable<MonoBehaviour> Behaviours() { return behaviours.Where(b => !b.destroyed && !b.go.isPrefab); }

        static bool Runnable(Behaviour b) { return !b.destroyed && b.awoken && b.enabled && b.go.activeInHierarchy; }

        // ---- lifecycle ----
        internal static void Track(GameObject go) { objects.Add(go); }
        internal static void Created(Component c)
        {
            if (c.go.isPrefab) return;
            pendingAwake.Add(c);
            if (c is MonoBehaviour mb) behaviours.Add(mb);
        }

        internal static void FlushAwake() { Awaken(pendingAwake.ToList()); }

        static void Awaken(List<Component> list)
        {
            foreach (Component c in list)
            {
                if (c.destroyed || c.go.isPrefab || !pendingAwake.Contains(c) || !c.go.activeInHierarchy) continue;
                pendingAwake.Remove(c);
                if (c is Behaviour b)
                {
                    b.awoken = true;
                    if (b is MonoBehaviour mb)
                    {
                        Call(mb, "Awake", null);
                        if (mb.enabled && !mb.destroyed && mb.go.activeInHierarchy) Call(mb, "OnEnable", null);
                    }
                }
            }
        }

        internal static IEnumerable<Transform> Subtree(Transform t)
        {
            yield return t;
            foreach (Transform c in t.children.ToList()) foreach (Transform d in Subtree(c)) yield return d;
        }

        internal static void Activated(GameObject go)
        {
            var comps = Subtree(go.transform).Where(t => t.gameObject.activeInHierarchy).SelectMany(t => t.gameObject.components.ToList()).ToList();
            foreach (Component c in comps)
            {
                if (pendingAwake.Contains(c)) Awaken(new List<Component> { c });
                else if (c is MonoBehaviour mb && mb.awoken && mb.enabled && !mb.destroyed) Call(mb, "OnEnable", null);
            }
        }

        internal static void Deactivated(GameObject go) { Deactivate(go.transform); }

        // Everything below the object that was just turned off: the ones that were active get OnDisable.
        static void Deactivate(Transform t)
        {
            foreach (Component c in t.gameObject.components.ToList())
                if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed)
                {
                    foreach (Coroutine co in mb.coroutines) co.done = true;
                    if (mb.enabled) Call(mb, "OnDisable", null);
                }
            foreach (Transform child in t.children.ToList()) if (child.gameObject.selfActive) Deactivate(child);
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.go;
            // A template is destroyed at once here; Unity refuses to destroy an asset such as a
            // prefab and logs an error instead.
            if (go != null && go.isPrefab) { DestroyNow(obj); return; }
            pendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        static void DoDestroys()
        {
            var due = pendingDestroy.Where(p => p.Value <= Time.time + 1e-6f).ToList();
            pendingDestroy.RemoveAll(p => due.Contains(p));
            foreach (var p in due) DestroyNow(p.Key);
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                var tree = Subtree(go.transform).ToList();
                bool active = go.activeInHierarchy;
                foreach (Transform t in tree)
                    foreach (Component c in t.gameObject.components.ToList()) Teardown(c, active && t.gameObject.activeInHierarchy);
                if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
                go.transform.parentT = null;
                foreach (Transform t in tree) { t.gameObject.destroyed = true; objects.Remove(t.gameObject); }
            }
            else if (obj is Component c)
            {
                // Destroying a Transform takes its whole GameObject with it here; Unity does not
                // allow this and logs an error saying the GameObject must be destroyed instead.
                if (c is Transform) { DestroyNow(c.go); return; }
                Teardown(c, c.go.activeInHierarchy);
                c.go.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void Teardown(Component c, bool active)
        {
            if (c.destroyed) return;
            pendingAwake.Remove(c);
            if (c is MonoBehaviour b) behaviours.Remove(b);
            if (c is MonoBehaviour mb && mb.awoken)
            {
                foreach (Coroutine co in mb.coroutines) co.done = true;
                if (active && mb.enabled) Call(mb, "OnDisable", null);
                Call(mb, "OnDestroy", null);
            }
            c.destroyed = true;
        }

        // ---- scenes ----
        internal static void LoadLevel(string name)
        {
            if (!levels.Any(l => l.Key == name)) { Debug.LogError("Level '" + name + "' couldn't be loaded: it is not registered"); return; }
            if (inFrame) pendingLevel = name; else LoadLevelNow(name);
        }
        internal static void LoadLevel(int index)
        {
            if (index < 0 || index >= levels.Count) { Debug.LogError("Level " + index + " couldn't be loaded"); return; }
            LoadLevel(levels[index].Key);
        }

        static void LoadLevelNow(string name)
        {
            foreach (GameObject root in objects.Where(g => g.transform.parentT == null && !g.keepOnLoad).ToList()) DestroyNow(root);
            pendingDestroy.RemoveAll(p => p.Key.destroyed);
            Application.loadedLevelName = name;
            Application.loadedLevel = levels.FindIndex(l => l.Key == name);
            Print("[scene] " + name);
            levels[Application.loadedLevel].Value();
            FlushAwake();
        }

        internal static Object Load(string path, Type type)
        {
            Object found;
            if (resources.TryGetValue(path, out found))
            {
                if (type == null || type.IsInstanceOfType(found)) return found;
                if (found is GameObject g) return g.GetComponent(type);
                return found is Component c ? c.go.GetComponent(type) : null;
            }
            // Missing art and prefabs: a blank placeholder of the type asked for, named after the path.
            string name = path.Substring(path.LastIndexOf('/') + 1);
            // Unity's Resources.Load gives null for a path with nothing at it; here the caller
            // gets a new object instead.
            if (type == null || type == typeof(Object) || type == typeof(GameObject)) return Prefab(new GameObject(name));
            if (typeof(Component).IsAssignableFrom(type)) return Prefab(new GameObject(name)).AddComponent(type);
            Object o = (Object)Activator.CreateInstance(type, true);
            o.name = name;
            return o;
        }

        // ---- Instantiate: copies the tree with its components and serialized fields ----
        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? ((Component)original).go;
            var map = new Dictionary<Object, Object>();
            var pairs = new List<KeyValuePair<Component, Component>>();
            GameObject root = CopyTree(src.transform, null, map, pairs);
            foreach (var p in pairs) CopyFields(p.Key, p.Value, map);
            Transform rt = root.transform;
            rt.localScale = src.transform.localScale;
            rt.position = position ?? src.transform.position;
            rt.rotation = rotation ?? src.transform.rotation;
            root.name = src.name + "(Clone)";
            var created = pairs.Select(p => p.Value).ToList();
            foreach (Component c in created) if (!(c is Transform)) Created(c);
            Awaken(created);
            return original is GameObject ? root : map[original];
        }

        static GameObject CopyTree(Transform src, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject s = src.gameObject;
            GameObject d = new GameObject(s.name) { tag = s.tag, layer = s.layer };
            d.selfActive = s.selfActive;
            map[s] = d;
            map[src] = d.transform;
            pairs.Add(new KeyValuePair<Component, Component>(src, d.transform));
            if (parent != null) { d.transform.parentT = parent; parent.children.Add(d.transform); }
            foreach (Component c in s.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.go = d;
                d.components.Add(n);
                map[c] = n;
                pairs.Add(new KeyValuePair<Component, Component>(c, n));
            }
            foreach (Transform child in src.children.ToList()) CopyTree(child, d.transform, map, pairs);
            return d;
        }

        static readonly HashSet<string> bookkeeping = new HashSet<string> { "id", "destroyed", "objectName", "go", "awoken", "started", "coroutines", "invokes", "parentT", "children" };
        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

        // Unity copies serialized fields: public or [SerializeField] in the game's classes, and every setting of its own components.
        static FieldInfo[] Fields(Type type)
        {
            FieldInfo[] fields;
            if (fieldCache.TryGetValue(type, out fields)) return fields;
            var list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Engine).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (bookkeeping.Contains(f.Name) || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    if (engineType || f.IsPublic || f.IsDefined(typeof(SerializeField), true)) list.Add(f);
                }
            }
            fieldCache[type] = fields = list.ToArray();
            return fields;
        }

        // As Unity's serializer does, a new game component's serialized arrays, lists and strings start empty, not null.
        internal static void InitSerialized(Component c)
        {
            if (c.GetType().Assembly == typeof(Engine).Assembly) return;
            foreach (FieldInfo f in Fields(c.GetType()))
            {
                if (f.GetValue(c) != null) continue;
                Type t = f.FieldType;
                if (t == typeof(string)) f.SetValue(c, "");
                else if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(t));
            }
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in Fields(from.GetType())) f.SetValue(to, MapValue(f.GetValue(from), map));
        }

        static object MapValue(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) { Object m; return map.TryGetValue(o, out m) ? m : o; }
            if (v is Array a)
            {
                Array copy = (Array)a.Clone();
                for (int i = 0; i < a.Length; i++) copy.SetValue(MapValue(a.GetValue(i), map), i);
                return copy;
            }
            if (v is IList list && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(v.GetType());
                foreach (object e in list) copy.Add(MapValue(e, map));
                return copy;
            }
            // Any other value is assigned as it is, so an instance of a [Serializable] class ends
            // up shared by the original and the copy; Unity's serializer gives the copy its own
            // instance.
            return v;
        }

        // ---- messages ----
        static MethodInfo[] Methods(Type type, string name)
        {
            var key = (type, name);
            MethodInfo[] found;
            if (methodCache.TryGetValue(key, out found)) return found;
            var list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1 && !list.Any(x => x.GetBaseDefinition() == m.GetBaseDefinition())));
            methodCache[key] = found = list.ToArray();
            return found;
        }

        /// <summary>Calls a message method by name, private or not; a returned IEnumerator runs as a coroutine.</summary>
        internal static bool Call(MonoBehaviour mb, string name, object arg)
        {
            object result;
            if (!TryInvoke(mb, name, arg, out result)) return false;
            if (result is IEnumerator e) StartCoroutine(mb, e, null);
            return true;
        }

        internal static object Invoke(MonoBehaviour mb, string name, object arg)
        {
            object result;
            if (!TryInvoke(mb, name, arg, out result)) Debug.LogError("Coroutine '" + name + "' couldn't be started!");
            return result;
        }

        static bool TryInvoke(MonoBehaviour mb, string name, object arg, out object result)
        {
            result = null;
            MethodInfo[] ms = Methods(mb.GetType(), name);
            if (ms.Length == 0) return false;
            MethodInfo m = ms.FirstOrDefault(x => x.GetParameters().Length == (arg == null ? 0 : 1)) ?? ms[0];
            object[] args = null;
            if (m.GetParameters().Length == 1)
            {
                Type pt = m.GetParameters()[0].ParameterType;
                object a = arg;
                if (a != null && !pt.IsInstanceOfType(a)) a = Convert.ChangeType(a, pt);
                if (a == null && pt.IsValueType) a = Activator.CreateInstance(pt);
                args = new[] { a };
            }
            try { result = m.Invoke(mb, args); }
            catch (TargetInvocationException ex) { Report(ex.InnerException ?? ex); }
            return true;
        }

        internal static void Report(Exception ex)
        {
            Errors.Add(ex);
            string at = (ex.StackTrace ?? "").Split('\n').FirstOrDefault(l => l.Contains(" in ") || l.Contains(" at ")) ?? "";
            Print("[exception] " + ex.GetType().Name + ": " + ex.Message + " " + at.Trim());
        }

        // ---- coroutines and timers ----
        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string name)
        {
            var co = new Coroutine { methodName = name, lastFrame = frameCount };
            co.stack.Push(routine);
            mb.coroutines.Add(co);
            Resume(co);
            return co;
        }

        static void TickCoroutines(MonoBehaviour mb)
        {
            mb.coroutines.RemoveAll(c => c.done);
            if (mb.destroyed || !mb.go.activeInHierarchy) return;
            foreach (Coroutine co in mb.coroutines.ToList())
            {
                if (co.done || co.lastFrame == frameCount) continue;
                if (co.waitFor != null && !co.waitFor.done) continue;
                if (co.waitUntil > Time.time + 1e-6f) continue;
                co.waitFor = null;
                co.lastFrame = frameCount;
                Resume(co);
            }
        }

        static void Resume(Coroutine co)
        {
            while (!co.done && co.stack.Count > 0)
            {
                IEnumerator top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception ex) { Report(ex); co.done = true; return; }
                if (!more) { co.stack.Pop(); continue; }
                object y = top.Current;
                if (y is WaitForSeconds w) { co.waitUntil = Time.time + w.seconds; return; }
                if (y is Coroutine c) { co.waitFor = c; return; }
                if (y is IEnumerator e) { co.stack.Push(e); continue; }
                // Any other yielded value, null included, resumes the coroutine on the next frame
                // here; in Unity, WaitForEndOfFrame resumes later in the same frame and
                // WaitForFixedUpdate resumes after a physics step.
                return;
            }
            co.done = true;
        }

        static void TickInvokes(MonoBehaviour mb)
        {
            if (mb.destroyed || !mb.go.activeInHierarchy) return;
            foreach (Timer t in mb.invokes.ToList())
            {
                if (t.at > Time.time + 1e-6f) continue;
                mb.invokes.Remove(t);
                // A timer whose method is not found is dropped without a message here; Unity logs
                // an error that the method couldn't be called.
                Call(mb, t.method, null);
            }
        }
    }
}
