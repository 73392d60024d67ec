// Stand-in for the Unity engine's GameObject: a named object in the scene holding a Transform and components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_live;          // in the scene (false for a prefab template or while being built)
        internal PrefabNode m_prefab;  // the text this object was built from, for Instantiate
        bool m_active = true;
        readonly Transform m_transform;

        public int layer;
        /// <summary>
        /// Any string is accepted here, while Unity throws when you set a tag that is not defined
        /// in its tag manager.
        /// </summary>
        public string tag = "Untagged";

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool live)
        {
            this.name = name;
            m_transform = new Transform();
            m_transform.m_gameObject = this;
            m_components.Add(m_transform);
            if (live) { m_live = true; Engine.Register(this); }
        }

        public Transform transform { get { return m_transform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return m_active; } }

        public bool activeInHierarchy
        {
            get
            {
                if (!m_active || m_destroyed) return false;
                Transform p = m_transform.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        /// <summary>
        /// Unlike Unity, activation sends no OnEnable or OnDisable here: scripts not yet awoken get
        /// Awake, and deactivation stops their coroutines.
        /// </summary>
        public void SetActive(bool value)
        {
            if (m_active == value) return;
            bool was = activeInHierarchy;
            m_active = value;
            Engine.ActiveChanged(this, was);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.m_gameObject = this;
            m_components.Add(c);
            if (m_live && activeInHierarchy && c is MonoBehaviour mb) Engine.Awake(mb);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_components)
                if (!c.m_destroyed && c is T t) return t;
            return default(T);
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in m_components)
                if (!c.m_destroyed && c.GetType().Name == type) return c;
            return null;
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            Collect(this, includeInactive, found);
            return found.ToArray();
        }

        static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
        {
            if (go.m_destroyed || (!includeInactive && !go.activeInHierarchy)) return;
            foreach (Component c in go.m_components)
                if (!c.m_destroyed && c is T t) found.Add(t);
            foreach (Transform child in go.m_transform.m_children.ToArray()) Collect(child.gameObject, includeInactive, found);
        }

        // An active object of that name, in hierarchy order.
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.InHierarchyOrder())
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        /// <summary>
        /// Destruction takes effect at once here: the tree compares equal to null and OnDestroy
        /// runs. Unity waits until the end of the frame to destroy it.
        /// </summary>
        internal void DestroyTree()
        {
            if (m_destroyed) return;
            foreach (Transform child in m_transform.m_children.ToArray()) child.gameObject.DestroyTree();
            m_destroyed = true;
            foreach (Component c in m_components.ToArray()) c.DestroyComponent();
            Engine.Unregister(this);
        }
    }
}
