// Stand-in for the Unity engine's Object: the base of scene objects and assets (name, Instantiate, Destroy,
// FindObjectOfType); a destroyed object compares equal to null.
namespace UnityEngine
{
    public class Object
    {
        internal bool m_destroyed;
        string m_name;

        public virtual string name { get { return m_name; } set { m_name = value; } }

        internal static bool IsNull(Object o) { return (object)o == null || o.m_destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other) { return ReferenceEquals(this, other); }

        public override int GetHashCode() { return base.GetHashCode(); }

        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        // Prefab templates are rebuilt from their text; a component gives back the same component of the copy.
        public static Object Instantiate(Object original)
        {
            if (original is GameObject go) return Prefab.Clone(go);
            if (original is Component c)
            {
                GameObject copy = Prefab.Clone(c.gameObject);
                return copy.m_components[c.gameObject.m_components.IndexOf(c)];
            }
            throw new System.NotSupportedException("Instantiate of " + original);
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        // The object goes away at once (compares equal to null, OnDestroy runs); it leaves its parent at the end of the frame.
        public static void Destroy(Object obj)
        {
            if (IsNull(obj)) return;
            if (obj is GameObject go) go.DestroyTree();
            else if (obj is Component c && !(c is Transform)) c.DestroyComponent();
        }

        public static void DontDestroyOnLoad(Object target) { }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.AllObjects)
            {
                if (!go.activeInHierarchy) continue;
                if (go is T g) return g;
                T c = go.GetComponent<T>();
                if (c != null) return c;
            }
            return null;
        }
    }
}
