// Stand-in for the Unity engine's coroutines: Coroutine (returned by StartCoroutine) and WaitForSeconds (scaled time).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class WaitForSeconds
    {
        internal readonly float m_seconds;

        public WaitForSeconds(float seconds) { m_seconds = seconds; }
    }

    public sealed class Coroutine
    {
        readonly MonoBehaviour m_owner;
        readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
        internal bool m_done;
        object m_wait;
        int m_yieldFrame;
        double m_resumeAt;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_owner = owner;
            m_stack.Push(routine);
        }

        // Nothing more happens once the owner is destroyed or its object inactive.
        internal bool Ready()
        {
            if (m_done || Object.IsNull(m_owner) || !m_owner.gameObject.activeInHierarchy) return false;
            if (Engine.frameCount <= m_yieldFrame) return false;
            if (m_wait is WaitForSeconds) return Time.s_time >= m_resumeAt - 1e-6;
            if (m_wait is Coroutine c) return c.m_done;
            // Any other value waits one frame; Unity resumes WaitForEndOfFrame later in the same
            // frame.
            return true;
        }

        // Runs until the next yield that waits, or the end.
        internal void Advance()
        {
            while (!m_done)
            {
                if (m_stack.Count == 0) { Finish(); return; }
                IEnumerator top = m_stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (System.Exception e) { Engine.Report(e); Finish(); return; }
                if (!more) { m_stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested) { m_stack.Push(nested); continue; }
                m_wait = y;
                m_yieldFrame = Engine.frameCount;
                if (y is WaitForSeconds w) m_resumeAt = Time.s_time + w.m_seconds;
                return;
            }
        }

        void Finish()
        {
            m_done = true;
            m_owner.m_coroutines.Remove(this);
        }
    }
}
