// Stand-in for Unity's engine API (engine not available here): the player loop a host drives frame by frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public static class EngineHost
    {
        // Once per frame after Update, Invoke and coroutines (tweens, main-thread queues, graphic rebuilds).
        public static event Action OnFrame;
        public static void Frame(float deltaTime) { Scene.Frame(deltaTime); }
        internal static void RaiseOnFrame()
        {
            if (OnFrame == null) return;
            foreach (Action a in OnFrame.GetInvocationList())
                try { a(); } catch (Exception e) { Debug.LogException(e); }
        }
        public static void Reset() { Scene.Reset(); }
        public static void PressKey(KeyCode k) { Input.s_Queued.Add(k); }
        public static void SendFocus(bool focus) { Scene.Broadcast("OnApplicationFocus", focus); }
        public static void SendPause(bool pause) { Scene.Broadcast("OnApplicationPause", pause); }

        // The printout: active objects under root (or every active scene root), one line each.
        public static string Screen(Transform root)
        {
            var sb = new StringBuilder();
            if (root != null) Print(root, 0, sb);
            else foreach (var g in Scene.all.ToArray()) if (g.m_Transform.m_Parent == null) Print(g.m_Transform, 0, sb);
            return sb.ToString();
        }
        static void Print(Transform t, int depth, StringBuilder sb)
        {
            if (t == null || !t.gameObject.activeInHierarchy) return;
            sb.Append(' ', depth * 2).Append(t.name);
            foreach (var c in t.gameObject.Live)
            {
                if (c is Behaviour b && !b.m_Enabled) continue;
                string d = c.Describe();
                if (d != null) sb.Append(" [").Append(d).Append(']');
            }
            sb.Append('\n');
            foreach (var ch in t.m_Children.ToArray()) Print(ch, depth + 1, sb);
        }
    }

    // The scene: every live object, the life-cycle messages, coroutines, delayed calls and destroys.
    internal static class Scene
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> s_Destroys = new List<KeyValuePair<Object, float>>();
        internal static int buildingAsset, suspend;
        static readonly Dictionary<(Type, string), MethodInfo> s_Messages = new Dictionary<(Type, string), MethodInfo>();

        static MethodInfo Message(Type type, string name)
        {
            if (s_Messages.TryGetValue((type, name), out var m)) return m;
            for (var t = type; m == null && t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                     .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            return s_Messages[(type, name)] = m;
        }
        internal static void Send(Component c, string msg, object arg = null)
        {
            var m = Message(c.GetType(), msg);
            if (m == null) return;
            try
            {
                var r = m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null);
                if (r is System.Collections.IEnumerator e && c is MonoBehaviour mb) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }
        internal static void Broadcast(string msg, object arg)
        {
            foreach (var b in Behaviours()) if (b.m_On) Send(b, msg, arg);
        }
        static List<Behaviour> Behaviours() => all.ToArray().SelectMany(g => g.m_Components.ToArray()).OfType<Behaviour>().ToList();

        internal static void Refresh(Component c)
        {
            if (suspend > 0 || !(c is Behaviour b) || b.m_Destroyed || b.m_GameObject == null) return;
            var go = b.m_GameObject;
            bool act = go.activeInHierarchy;
            if (act && !b.m_Awoken)
            {
                b.m_Awoken = true;
                Send(b, "Awake");
                act = go.activeInHierarchy && !b.m_Destroyed;
            }
            bool on = act && b.m_Enabled;
            if (on != b.m_On) { b.m_On = on; Send(b, on ? "OnEnable" : "OnDisable"); }
            if (!act && b is MonoBehaviour mb) mb.StopAllCoroutines();
        }
        internal static void RefreshTree(GameObject go)
        {
            if (suspend > 0 || go.m_IsAsset) return;
            foreach (var c in go.m_Components.ToArray()) Refresh(c);
            foreach (var ch in go.m_Transform.m_Children.ToArray()) RefreshTree(ch.m_GameObject);
        }

        internal static void ScheduleDestroy(Object o, float t) { s_Destroys.Add(new KeyValuePair<Object, float>(o, Time.time + t)); }
        internal static void DestroyNow(Object o)
        {
            if (!o) return;
            if (o is GameObject go)
            {
                if (go.m_Dying) return;
                var tree = go.Tree().ToList();
                foreach (var g in tree) g.m_Dying = true;
                foreach (var g in tree) foreach (var c in g.m_Components.ToArray()) Refresh(c);
                foreach (var g in tree) foreach (var c in g.m_Components.ToArray()) if (c is Behaviour b && b.m_Awoken) Send(c, "OnDestroy");
                go.m_Transform.m_Parent?.m_Children.Remove(go.m_Transform);
                go.m_Transform.m_Parent = null;
                foreach (var g in tree)
                {
                    g.m_Destroyed = true;
                    foreach (var c in g.m_Components) { c.m_Destroyed = true; if (c is MonoBehaviour mb) mb.StopAllCoroutines(); }
                    all.Remove(g);
                }
            }
            else if (o is Transform) Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            else if (o is Component c)
            {
                if (c is Behaviour b)
                {
                    if (b.m_On) { b.m_On = false; Send(b, "OnDisable"); }
                    if (b.m_Awoken) Send(b, "OnDestroy");
                    if (b is MonoBehaviour mb) mb.StopAllCoroutines();
                }
                c.m_Destroyed = true;
                c.m_GameObject?.m_Components.Remove(c);
            }
            else o.m_Destroyed = true;
        }

        internal static void Frame(float dt)
        {
            Time.deltaTime = dt; Time.time += dt;
            Input.BeginFrame();
            var list = Behaviours();
            // This stub never sends FixedUpdate and runs no physics step; Unity calls FixedUpdate
            // on its fixed timestep.
            foreach (var b in list) if (b.m_On && !b.m_Started && !b.m_Destroyed) { b.m_Started = true; Send(b, "Start"); }
            foreach (var b in list) if (b.m_On && b.m_Started && !b.m_Destroyed) Send(b, "Update");
            foreach (var co in coroutines.ToArray()) if (!co.m_Done && co.m_Owner) co.Step(true);
            EngineHost.RaiseOnFrame();
            foreach (var b in list) if (b.m_On && b.m_Started && !b.m_Destroyed) Send(b, "LateUpdate");
            foreach (var d in s_Destroys.ToArray())
                if (d.Value <= Time.time) { s_Destroys.Remove(d); DestroyNow(d.Key); }
        }

        internal static void Reset()
        {
            foreach (var g in all.ToArray()) if (g && g.m_Transform.m_Parent == null) DestroyNow(g);
            all.Clear(); coroutines.Clear(); s_Destroys.Clear(); AssetBundle.UnloadAll();
            buildingAsset = suspend = 0;
            Time.Reset(); Input.Reset(); PlayerPrefs.DeleteAll(); Application.Reset(); Screen.Reset(); Handheld.vibrateCount = 0;
        }

        // Type lookup by short or full name (base types count), across every loaded assembly.
        internal static bool TypeNamed(Type t, string n)
        {
            for (; t != null; t = t.BaseType) if (t.Name == n || t.FullName == n) return true;
            return false;
        }
        static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();
        static bool s_LoadedRefs;
        internal static Type FindType(string name)
        {
            if (s_Types.TryGetValue(name, out var t) && t != null) return t;
            var types = AppDomain.CurrentDomain.GetAssemblies().SelectMany(asm =>
            {
                try { return asm.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(x => x != null).ToArray(); }
            }).ToArray();
            t = types.FirstOrDefault(x => x.FullName == name) ?? types.FirstOrDefault(x => x.Name == name && typeof(Object).IsAssignableFrom(x));
            if (t == null && !s_LoadedRefs)
            {
                // The Game assembly may not be loaded yet: load what the loaded assemblies reference, once.
                s_LoadedRefs = true;
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies().ToArray())
                    foreach (var r in asm.GetReferencedAssemblies()) try { Assembly.Load(r); } catch (Exception) { }
                return FindType(name);
            }
            return s_Types[name] = t;
        }
    }
}
