// Stand-in for the DOTween library's tween types (Tween, Tweener, TweenerCore, Path, PathOptions and the enums
// the game names): a tween moves one Vector3 (a transform's position) through a path at constant speed.
using System;
using UnityEngine;
using DG.Tweening.Plugins.Core.PathCore;

namespace DG.Tweening
{
    public enum PathType { Linear, CatmullRom }
    public enum PathMode { Ignore, Full3D, TopDown2D, Sidescroller2D }
    public enum Ease { Linear }
    public enum OrientType { None, ToPath }
    public enum AxisConstraint { None, X, Y, Z }

    public delegate void TweenCallback();

    // A tween plays from creation, advances by Time.deltaTime each frame (DOTween's updater) and, once at its end,
    // runs its OnComplete callback and is killed (unless made to stay for Restart, as DOTweenPath's is).
    public abstract class Tween
    {
        internal object target;
        internal float duration;
        internal float elapsed;
        internal bool playing = true;
        internal bool complete;
        internal bool killed;
        internal bool autoKill = true;
        internal Ease ease = Ease.Linear;
        internal TweenCallback onComplete;
        internal Action<float> apply; // writes the value at a fraction 0..1 of the tween

        internal void Step(float deltaTime)
        {
            elapsed += deltaTime;
            // A zero, negative or NaN duration ends at once; an infinite one never moves.
            float f = duration > 0f ? Math.Min(elapsed / duration, 1f) : 1f;
            apply(f);
            if (f < 1f) return;
            playing = false;
            complete = true;
            try { if (onComplete != null) onComplete(); }
            finally { if (autoKill) Kill(); }
        }

        internal void Kill()
        {
            killed = true;
            playing = false;
            DOTween.s_tweens.Remove(this);
        }
    }

    public abstract class Tweener : Tween { }
}

namespace DG.Tweening.Core
{
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener
    {
        internal T2 endValue;
        internal TPlugOptions plugOptions;
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct PathOptions
    {
        internal PathType pathType;
        internal PathMode mode;
        internal float lookAhead; // SetLookAt values are kept; transforms here have no rotation
        internal Vector3? forward;
        internal Vector3? up;
    }
}

namespace DG.Tweening.Plugins.Core.PathCore
{
    // Straight segments through the points (CatmullRom is drawn straight too), walked at constant speed.
    public class Path
    {
        internal readonly Vector3[] points;
        internal readonly float length;

        internal Path(Vector3[] points)
        {
            this.points = points;
            for (int i = 1; i < points.Length; i++) length += Vector3.Distance(points[i - 1], points[i]);
        }

        internal Vector3 Evaluate(float fraction)
        {
            float d = fraction * length;
            for (int i = 1; i < points.Length; i++)
            {
                float seg = Vector3.Distance(points[i - 1], points[i]);
                if (d <= seg && seg > 0f) return points[i - 1] + (points[i] - points[i - 1]) * (d / seg);
                d -= seg;
            }
            return points[points.Length - 1];
        }
    }
}
