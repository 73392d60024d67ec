// Stand-in for the DOTween library's DOTweenPath component: waypoints (world positions) with path settings,
// and GetTween(), a paused tween moving this transform's position from where it is through the waypoints.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public class DOTweenPath : MonoBehaviour
    {
        public List<Vector3> wps = new List<Vector3>();
        public float duration = 1f;
        public OrientType orientType;
        public float lookAhead = 0.01f;
        public Vector3 forwardDirection = Vector3.forward;
        public Vector3 upDirection = Vector3.up;
        public AxisConstraint lockRotation;

        Tween m_tween;

        // Created on first call (and again after a kill), not playing; it stays after reaching its end so
        // Restart can replay it.
        public Tween GetTween()
        {
            if (m_tween == null || m_tween.killed)
            {
                Transform t = transform;
                m_tween = DOTween.PathTween(t, () => t.position, v => t.position = v, wps.ToArray(), duration,
                    PathType.Linear, PathMode.Full3D);
                m_tween.playing = false;
                m_tween.autoKill = false;
            }
            return m_tween;
        }
    }
}
