// Stand-in for the Unity engine's Transform: position and parent/children only (no rotation, no scale).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform m_parent;
        internal readonly List<Transform> m_children = new List<Transform>();
        Vector3 m_local;

        public Vector3 localPosition { get { return m_local; } set { m_local = value; } }

        public Vector3 position
        {
            // Unlike Unity, the world position here is only the sum of local positions up the
            // parent chain; no parent rotation or scale is applied.
            get { return m_parent == null ? m_local : m_parent.position + m_local; }
            set { m_local = m_parent == null ? value : value - m_parent.position; }
        }

        // Setting the parent keeps the world position.
        public Transform parent
        {
            get { return m_parent; }
            set
            {
                if (value == m_parent) return;
                GameObject go = gameObject;
                bool wasActive = go.activeInHierarchy;
                Vector3 world = position;
                if (m_parent != null) m_parent.m_children.Remove(this);
                m_parent = value;
                if (value != null) value.m_children.Add(this);
                position = world;
                Engine.ActiveChanged(go, wasActive);
            }
        }

        public int childCount { get { return m_children.Count; } }

        public Transform GetChild(int index) { return m_children[index]; }

        // A child by name, or a path of names separated by '/'.
        public Transform FindChild(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t.m_children)
                    if (!c.m_destroyed && c.name == part) { next = c; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }
    }
}
