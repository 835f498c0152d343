// Stand-in for Unity's engine API (engine not available here): Object with fake null, GameObject, Component, Behaviour.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int s_NextId;
        internal bool m_Destroyed;
        internal int m_Id = ++s_NextId;
        string m_Name = "";

        internal virtual string GetName() => m_Name;
        internal virtual void SetName(string n) { m_Name = n ?? ""; }
        public string name { get { return GetName(); } set { SetName(value); } }

        static bool Dead(Object o) => ReferenceEquals(o, null) || o.m_Destroyed;
        public static bool operator ==(Object a, Object b) { bool an = Dead(a), bn = Dead(b); return an || bn ? an && bn : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Dead(o);
        public override bool Equals(object o) => o is Object u ? this == u : o == null && m_Destroyed;
        public override int GetHashCode() => m_Id;
        public override string ToString() => name + " (" + GetType().FullName + ")";
        // A copy of a non-GameObject asset (Instantiate of a texture, material, ScriptableObject...).
        internal virtual Object CopyAsset()
        {
            var o = (Object)MemberwiseClone();
            o.m_Id = ++s_NextId; o.m_Destroyed = false; o.m_Name = m_Name + "(Clone)";
            return o;
        }

        public static void Destroy(Object obj) { Destroy(obj, 0); }
        public static void Destroy(Object obj, float t) { if (obj) Scene.ScheduleDestroy(obj, t); }
        public static void DestroyImmediate(Object obj) { Scene.DestroyNow(obj); }
        /// <summary>
        /// Does nothing in this stub, whereas Unity keeps the target alive when a new scene is
        /// loaded.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static Object Instantiate(Object original) => Cloner.Clone(original);
        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal Transform m_Transform;
        internal bool m_Active = true, m_IsAsset, m_Dying;
        /// <summary>
        /// A plain field in this stub, so any int is stored, whereas Unity accepts only layers 0 to
        /// 31.
        /// </summary>
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, new Type[0]) { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            m_IsAsset = Scene.buildingAsset > 0;
            Component t = (Component)Activator.CreateInstance(components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform), true);
            Attach(t);
            Scene.all.Add(this);
            foreach (var c in components) if (c != typeof(RectTransform) && c != typeof(Transform)) AddComponent(c);
        }

        internal void Attach(Component c)
        {
            c.m_GameObject = this;
            if (c is Transform tr) { m_Transform = tr; m_Components.Insert(0, c); }
            else m_Components.Add(c);
        }

        public Transform transform => m_Transform;
        public GameObject gameObject => this;
        public bool activeSelf => m_Active;
        public bool activeInHierarchy => !m_Destroyed && !m_Dying && !m_IsAsset && m_Active && (m_Transform.m_Parent == null || m_Transform.m_Parent.m_GameObject.activeInHierarchy);
        public void SetActive(bool value)
        {
            if (m_Active == value || m_Destroyed) return;
            m_Active = value;
            Scene.RefreshTree(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (m_Destroyed) return null;
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var req in new[] { rc.m_Type0, rc.m_Type1 })
                    if (req != null && GetComponent(req) == null) AddComponent(req);
            if (type == typeof(RectTransform) || type == typeof(Transform))
            {
                if (type == typeof(RectTransform) && !(m_Transform is RectTransform)) m_Transform.ReplaceWith(new RectTransform());
                return m_Transform;
            }
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            Scene.Refresh(c);
            return c;
        }

        internal IEnumerable<Component> Live => m_Components.Where(c => !c.m_Destroyed);
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type) => type == null ? null : Live.FirstOrDefault(type.IsInstanceOfType);
        public Component GetComponent(string type) => Live.FirstOrDefault(c => Scene.TypeNamed(c.GetType(), type));
        public T[] GetComponents<T>() => Live.OfType<T>().ToArray();
        internal IEnumerable<GameObject> Tree()
        {
            yield return this;
            foreach (var ch in m_Transform.m_Children.ToArray())
                foreach (var g in ch.m_GameObject.Tree()) yield return g;
        }

        /// <summary>
        /// Matches only the plain name of active objects in this stub, whereas Unity's Find also
        /// accepts a slash-separated path through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Scene.all.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;
        public GameObject gameObject => m_GameObject;
        public Transform transform => m_GameObject?.m_Transform;
        internal override string GetName() => m_GameObject != null ? m_GameObject.name : base.GetName();
        internal override void SetName(string n) { if (m_GameObject != null) m_GameObject.name = n; else base.SetName(n); }
        // Text for EngineHost.Screen's printout; UI stand-ins override it.
        internal virtual string Describe() { return null; }
        public T GetComponent<T>() => m_GameObject.GetComponent<T>();
        public Component GetComponent(Type type) => m_GameObject.GetComponent(type);
        public Component GetComponent(string type) => m_GameObject.GetComponent(type);
        public T[] GetComponents<T>() => m_GameObject.GetComponents<T>();
    }

    public class Behaviour : Component
    {
        [SerializeField] internal bool m_Enabled = true;
        internal bool m_Awoken, m_On, m_Started;
        public bool enabled
        {
            get { return m_Enabled; }
            set { if (m_Enabled == value) return; m_Enabled = value; if (m_GameObject != null) Scene.Refresh(this); }
        }
        public bool isActiveAndEnabled => m_On;
    }
}
