// Stand-in for the Unity engine's physics: box colliders (Collider, MeshCollider), Rigidbody, Physics.Raycast with
// RaycastHit, and the trigger pass of Engine.Frame (OnTriggerEnter). Boxes are axis-aligned: position + center +- size/2.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;
        public Vector3 size = new Vector3(1f, 1f, 1f);

        /// <summary>
        /// Only the position counts here, while Unity's box colliders also turn and scale with the
        /// object.
        /// </summary>
        internal Vector3 Min { get { return transform.position + center - size / 2f; } }
        internal Vector3 Max { get { return transform.position + center + size / 2f; } }
    }

    /// <summary>
    /// This is tested as the same box as any Collider, while Unity's MeshCollider takes its shape
    /// from a mesh.
    /// </summary>
    public class MeshCollider : Collider
    {
        public bool convex;
    }

    /// <summary>
    /// No forces or gravity move anything here; a Rigidbody only lets a trigger pair report.
    /// </summary>
    public class Rigidbody : Component
    {
        public bool useGravity = true;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
    }

    public static class Physics
    {
        const float Eps = 1e-4f;
        static HashSet<(Collider, Collider)> s_touching = new HashSet<(Collider, Collider)>();

        // The nearest box in front of the origin (a box holding the origin is passed over).
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default(RaycastHit);
            Vector3 d = direction / direction.magnitude;
            bool hit = false;
            foreach (Collider c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                float t = Entry(origin, d, c.Min, c.Max);
                if (t < 0f || t > maxDistance || (hit && t >= hitInfo.distance)) continue;
                hit = true;
                hitInfo = new RaycastHit { collider = c, distance = t, point = origin + d * t };
            }
            return hit;
        }

        // Where the ray enters the box, or -1 when it misses it or starts inside it.
        static float Entry(Vector3 o, Vector3 d, Vector3 min, Vector3 max)
        {
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (ds[i] == 0f)
                {
                    if (os[i] < mins[i] || os[i] > maxs[i]) return -1f;
                    continue;
                }
                float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
                tmin = System.Math.Max(tmin, System.Math.Min(t1, t2));
                tmax = System.Math.Min(tmax, System.Math.Max(t1, t2));
            }
            return tmax < tmin || tmin < 0f ? -1f : tmin;
        }

        static List<Collider> Colliders()
        {
            List<Collider> list = new List<Collider>();
            foreach (GameObject go in Engine.AllObjects)
                if (go.activeInHierarchy)
                    foreach (Component c in go.m_components)
                        if (c is Collider col && col.enabled && !col.m_destroyed) list.Add(col);
            return list;
        }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 amin = a.Min, amax = a.Max, bmin = b.Min, bmax = b.Max;
            return amin.x < bmax.x - Eps && bmin.x < amax.x - Eps && amin.y < bmax.y - Eps && bmin.y < amax.y - Eps
                && amin.z < bmax.z - Eps && bmin.z < amax.z - Eps;
        }

        // Pairs that start to overlap (one a trigger, a Rigidbody on either object) get OnTriggerEnter on both sides.
        internal static void DetectTriggers()
        {
            // Only OnTriggerEnter is sent, once per frame, while Unity also sends OnTriggerStay
            // and OnTriggerExit from its fixed physics step.
            List<Collider> all = Colliders();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            List<(Collider, Collider)> entered = new List<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger)) continue;
                    if (a.GetComponent<Rigidbody>() == null && b.GetComponent<Rigidbody>() == null) continue;
                    if (!Overlap(a, b)) continue;
                    now.Add((a, b));
                    if (!s_touching.Contains((a, b)) && !s_touching.Contains((b, a))) entered.Add((a, b));
                }
            s_touching = now;
            foreach ((Collider a, Collider b) in entered)
            {
                Tell(a, b);
                Tell(b, a);
            }
        }

        static void Tell(Collider self, Collider other)
        {
            if (self.m_destroyed) return;
            foreach (Component c in self.gameObject.m_components.ToArray())
                if (c is MonoBehaviour mb && mb.m_awoken && !mb.m_destroyed) Engine.Send(mb, "OnTriggerEnter", other);
        }
    }
}
