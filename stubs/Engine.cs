// Stand-in for the Unity engine's player loop: lifecycle messages, frames, coroutines, triggers,
// deferred destruction and scene loading. EngineHost is the host's part (not Unity API).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal enum BuildMode { None, Scene, Asset }

    internal static class Engine
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal static BuildMode building;
        internal static List<Object> toDestroy = new List<Object>();
        internal static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static int pendingScene = -1;
        internal static AsyncOperation pendingOp;
        internal static int frame;
        internal static bool quit;
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static Dictionary<(Type, string, int), MethodInfo> messages = new Dictionary<(Type, string, int), MethodInfo>();

        internal static IEnumerable<GameObject> WorldObjects()
        {
            return all.Where(g => !g.destroyed && !g.transform.root.gameObject.asset).ToList();
        }

        static List<Behaviour> LiveBehaviours()
        {
            return WorldObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Behaviour>()).ToList();
        }

        internal static MethodInfo FindMessage(Type type, string name, int argc)
        {
            if (messages.TryGetValue((type, name, argc), out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                var ms = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(m => m.Name == name).ToList();
                if (ms.Count == 0) continue;
                found = argc >= 0 ? ms.FirstOrDefault(m => m.GetParameters().Length == argc)
                    : ms.FirstOrDefault(m => m.GetParameters().Length == 1) ?? ms.FirstOrDefault(m => m.GetParameters().Length == 0);
                if (found != null) break;
            }
            return messages[(type, name, argc)] = found;
        }

        internal static void Invoke(object target, MethodInfo m, object[] args)
        {
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            catch (Exception e) { Debug.LogException(e); }
        }

        internal static void Call(Behaviour b, string name, params object[] args)
        {
            if (!(b is MonoBehaviour)) return;
            MethodInfo m = FindMessage(b.GetType(), name, args.Length);
            if (m != null) Invoke(b, m, args.Length == 0 ? null : args);
        }

        internal static void Wake(Behaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b.gameObject.activeInHierarchy && b._enabled && !b.enabledCalled) Enable(b);
        }

        internal static void Enable(Behaviour b) { b.enabledCalled = true; Call(b, "OnEnable"); }
        internal static void Disable(Behaviour b)
        {
            if (!b.enabledCalled) return;
            b.enabledCalled = false;
            Call(b, "OnDisable");
        }

        internal static void Activate(GameObject go)
        {
            foreach (Transform t in go.transform.Subtree())
            {
                GameObject g = t.gameObject;
                foreach (Behaviour b in g.components.OfType<Behaviour>().ToList())
                {
                    if (!g.activeInHierarchy) break;
                    Wake(b);
                }
            }
        }

        internal static void Deactivate(GameObject g)
        {
            foreach (Behaviour b in g.components.OfType<Behaviour>().ToList())
            {
                Disable(b);
                if (b is MonoBehaviour mb) { mb.StopAllCoroutines(); mb.routines.Clear(); }
            }
        }

        internal static void Destroy(Object obj)
        {
            if (obj != null && !toDestroy.Contains(obj)) toDestroy.Add(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is GameObject go)
            {
                var subtree = go.transform.Subtree().ToList();
                foreach (Transform t in subtree) if (t.gameObject.activeInHierarchy) Deactivate(t.gameObject);
                foreach (Transform t in subtree)
                    foreach (Behaviour b in t.gameObject.components.OfType<Behaviour>().ToList())
                        if (b.awoken) Call(b, "OnDestroy");
                if (go.transform._parent != null) go.transform._parent.children.Remove(go.transform);
                foreach (Transform t in subtree)
                {
                    t.gameObject.destroyed = true;
                    foreach (Component c in t.gameObject.components) c.destroyed = true;
                    all.Remove(t.gameObject);
                }
            }
            else if (obj is Component c && !c.destroyed)
            {
                if (c is Behaviour b)
                {
                    Disable(b);
                    if (b.awoken) Call(b, "OnDestroy");
                }
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        internal static Object Clone(Object original, Transform parent, bool worldStays, Vector3? position, Quaternion? rotation)
        {
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>();
            BuildMode was = building;
            building = BuildMode.None;
            GameObject copy = CopyTree(src, map);
            copy.name = src.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
            Transform ct = copy.transform;
            ct._parent = null;
            if (parent != null)
            {
                ct._parent = parent;
                parent.children.Add(ct);
                ct._localPosition = worldStays ? src.transform.position - parent.position : src.transform._localPosition;
            }
            else ct._localPosition = src.transform.position;
            if (position.HasValue) ct.position = position.Value;
            if (rotation.HasValue) ct.rotation = rotation.Value;
            building = was;
            if (building == BuildMode.None && copy.activeInHierarchy) Activate(copy);
            return original is GameObject ? copy : (Object)map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name);
            all.Remove(go);
            all.Add(go);
            go._active = src._active;
            go.tag = src.tag;
            go.layer = src.layer;
            go.components.Clear();
            foreach (Component c in src.components)
            {
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.gameObject = go;
                go.components.Add(n);
                map[c] = n;
            }
            map[src] = go;
            foreach (Transform child in src.transform.children)
            {
                GameObject cc = CopyTree(child.gameObject, map);
                cc.transform._parent = go.transform;
                go.transform.children.Add(cc.transform);
            }
            return go;
        }

        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    bool serialized = (f.IsPublic && !f.IsNotSerialized) || f.IsDefined(typeof(SerializeField));
                    if (!serialized || f.Name == "<gameObject>k__BackingField") continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        static object Remap(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            if (map.TryGetValue(v, out object m)) return m;
            if (v is Array a)
            {
                var n = (Array)a.Clone();
                for (int i = 0; i < n.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
                return n;
            }
            if (v is System.Collections.IList l && v.GetType().IsGenericType)
            {
                var n = (System.Collections.IList)Activator.CreateInstance(v.GetType());
                foreach (object e in l) n.Add(Remap(e, map));
                return n;
            }
            if (v is Events.UnityEventBase e2) return e2.Copy();
            return v;
        }

        internal static void Step(float dt)
        {
            frame++;
            Time.unscaledDeltaTime = dt;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.BeginFrame();
            List<Behaviour> live = LiveBehaviours();
            foreach (Behaviour b in live)
                if (!b.started && b.awoken && b.isActiveAndEnabled && !b.destroyed) { b.started = true; Call(b, "Start"); }
            foreach (Behaviour b in live)
                if (b.started && b.isActiveAndEnabled && !b.destroyed) Call(b, "Update");
            // A behaviour activated during Update holds only routines started this frame, and a
            // deactivated one has none left, so the frame's list serves the coroutines too.
            foreach (MonoBehaviour mb in live.OfType<MonoBehaviour>())
            {
                foreach (Coroutine co in mb.routines.ToList())
                {
                    if (!co.done && co.lastFrame != frame && co.Ready()) { co.lastFrame = frame; co.Step(); }
                    if (co.done) mb.routines.Remove(co);
                }
            }
            // Trigger checks run here, once per rendered frame after Update and the coroutines,
            // whereas Unity runs them in its fixed physics step ahead of Update, so a trigger
            // callback comes one phase later than it would in Unity.
            Triggers();
            foreach (Object o in toDestroy.ToList()) DestroyNow(o);
            toDestroy.Clear();
            if (pendingScene >= 0)
            {
                int s = pendingScene;
                pendingScene = -1;
                LoadScene(s);
                pendingOp.isDone = true;
            }
        }

        /// <summary>
        /// Only enabled BoxColliders are tested, by overlap of their bounds, and only
        /// OnTriggerEnter is ever sent, once when a pair starts to overlap; a pair that stops
        /// overlapping just drops out of touching. Unity also handles its other collider shapes and
        /// sends OnTriggerStay and OnTriggerExit, which this stub never calls.
        /// </summary>
        static void Triggers()
        {
            var boxes = WorldObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<BoxCollider>()).Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider a = boxes[i], b = boxes[j];
                    if (!(a.isTrigger || b.isTrigger)) continue;
                    if (a.GetComponent<Rigidbody>() == null && b.GetComponent<Rigidbody>() == null) continue;
                    if (!a.bounds.Intersects(b.bounds)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    // Only active, enabled behaviours get OnTriggerEnter here, while Unity also
                    // sends trigger messages to disabled MonoBehaviours.
                    foreach (MonoBehaviour mb in a.gameObject.components.OfType<MonoBehaviour>().ToList()) if (mb.isActiveAndEnabled) Call(mb, "OnTriggerEnter", b);
                    foreach (MonoBehaviour mb in b.gameObject.components.OfType<MonoBehaviour>().ToList()) if (mb.isActiveAndEnabled) Call(mb, "OnTriggerEnter", a);
                }
            touching = now;
        }

        internal static void LoadScene(int index)
        {
            foreach (GameObject g in WorldObjects().Where(g => g.transform.parent == null && !g.keep).ToList()) DestroyNow(g);
            int first = all.Count;
            building = BuildMode.Scene;
            try { scenes[index](); }
            finally { building = BuildMode.None; }
            foreach (GameObject g in all.Skip(first).Where(g => g.transform.parent == null && !g.asset).ToList())
                if (g.activeInHierarchy) Activate(g);
        }

        internal static void Broadcast(string message, params object[] args)
        {
            foreach (Behaviour b in LiveBehaviours()) Call(b, message, args);
        }
    }

    /// <summary>The host's part of the stand-in (not Unity API): scenes, frames, touches, keys.</summary>
    public static class EngineHost
    {
        public static float FrameTime = 1f / 30f;

        public static void RegisterScene(int buildIndex, Action build) { Engine.scenes[buildIndex] = build; }
        public static void LoadScene(int buildIndex) { Engine.LoadScene(buildIndex); }
        public static void Step(float dt) { Engine.Step(dt); }
        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds - 1e-4f && !Engine.quit; t += FrameTime) Engine.Step(FrameTime);
        }
        public static void Touch(float x, float y) { Input.pendingTouch = new Vector3(x, y, 0); }
        public static void Press(KeyCode key) { Input.pending.Add(key); }
        public static void Pause() { Engine.Broadcast("OnApplicationPause", true); }
        public static void Resume() { Engine.Broadcast("OnApplicationPause", false); }
        public static void Quit() { Application.Quit(); }
        public static bool HasQuit { get { return Engine.quit; } }

        /// <summary>Builds objects as assets (prefabs): kept out of the world until instantiated.</summary>
        public static GameObject Prefab(Func<GameObject> build)
        {
            BuildMode was = Engine.building;
            Engine.building = BuildMode.Asset;
            try { return build(); }
            finally { Engine.building = was; }
        }

        /// <summary>Sets a [SerializeField] field by name, as Unity's deserializer does.</summary>
        public static void SetField(object target, string field, object value)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null) { f.SetValue(target, value); return; }
            }
            throw new MissingFieldException(target.GetType().Name, field);
        }

        public static IEnumerable<GameObject> Objects() { return Engine.WorldObjects(); }

        /// <summary>Forgets every object and all engine state: a fresh start for the next run.</summary>
        public static void Reset(string dataPath)
        {
            Engine.all.Clear();
            Engine.toDestroy.Clear();
            Engine.pendingScene = -1;
            Engine.quit = false;
            Engine.building = BuildMode.None;
            Time.time = 0;
            Time.timeScale = 1;
            Input.pending.Clear();
            Input.pendingTouch = null;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Application.persistentDataPath = dataPath;
            PlayerPrefs.Reload();
        }
    }
}
