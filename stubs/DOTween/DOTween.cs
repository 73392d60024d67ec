// Stand-in for the DOTween library's entry points: DOTween.Kill, the Transform/Component shortcuts (DOLocalPath,
// DOPlay, DOKill), the tween settings (SetEase, SetLookAt, OnComplete) and controls (Kill, Pause, Play, Restart,
// PathLength), and the hidden updater object that advances all tweens once a frame in scaled time.
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;

namespace DG.Tweening
{
    public static class DOTween
    {
        internal static readonly List<Tween> s_tweens = new List<Tween>();
        static DOTweenUpdater s_updater;

        // Kills the tweens whose target is this object; returns how many.
        public static int Kill(object target)
        {
            int n = 0;
            foreach (Tween t in s_tweens.ToArray())
            {
                if (Equals(t.target, target)) { t.Kill(); n++; }
            }
            return n;
        }

        internal static List<Tween> TweensOf(Component c)
        {
            List<Tween> found = new List<Tween>();
            foreach (Tween t in s_tweens)
            {
                if (Equals(t.target, c) || Equals(t.target, c.transform)) found.Add(t);
            }
            return found;
        }

        // A path tween over `points` after the current value; it writes nothing when there are no points.
        internal static TweenerCore<Vector3, Path, PathOptions> PathTween(object target, System.Func<Vector3> get,
            System.Action<Vector3> set, Vector3[] points, float duration, PathType pathType, PathMode mode)
        {
            Vector3[] all = new Vector3[points.Length + 1];
            all[0] = get();
            points.CopyTo(all, 1);
            Path path = new Path(all);
            TweenerCore<Vector3, Path, PathOptions> t = new TweenerCore<Vector3, Path, PathOptions>();
            t.target = target;
            t.duration = duration;
            t.endValue = path;
            t.plugOptions.pathType = pathType;
            t.plugOptions.mode = mode;
            t.apply = f => { if (points.Length > 0) set(path.Evaluate(f)); };
            Add(t);
            return t;
        }

        static void Add(Tween t)
        {
            if (s_updater == null)
            {
                GameObject go = new GameObject("[DOTween]");
                Object.DontDestroyOnLoad(go);
                s_updater = go.AddComponent<DOTweenUpdater>();
            }
            s_tweens.Add(t);
        }

        internal static void Update()
        {
            // A copy: callbacks create and kill tweens while this runs. A callback's exception is passed on to the
            // engine once the other tweens have moved.
            System.Exception error = null;
            foreach (Tween t in s_tweens.ToArray())
            {
                if (t.killed || !t.playing) continue;
                if (t.target is Object o && o == null) { t.Kill(); continue; } // its object was destroyed
                try { t.Step(Time.deltaTime); }
                catch (System.Exception e) { if (error == null) error = e; }
            }
            if (error != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
        }
    }

    // The hidden object's component that drives the tweens.
    internal class DOTweenUpdater : MonoBehaviour
    {
        void Update() { DOTween.Update(); }
    }

    public static class ShortcutExtensions
    {
        // Moves localPosition from where it is through the points at constant speed over the duration.
        public static TweenerCore<Vector3, Path, PathOptions> DOLocalPath(this Transform target, Vector3[] path,
            float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D,
            int resolution = 10, Color? gizmoColor = null)
        {
            return DOTween.PathTween(target, () => target.localPosition, v => target.localPosition = v,
                path, duration, pathType, pathMode);
        }

        // Plays the tweens whose target is this component or its transform; returns how many.
        public static int DOPlay(this Component target)
        {
            List<Tween> found = DOTween.TweensOf(target);
            foreach (Tween t in found) t.playing = !t.complete;
            return found.Count;
        }

        // Kills the tweens whose target is this component or its transform; returns how many.
        public static int DOKill(this Component target, bool complete = false)
        {
            List<Tween> found = DOTween.TweensOf(target);
            foreach (Tween t in found) t.Kill();
            return found.Count;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t != null) t.ease = ease;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null) t.onComplete = action;
            return t;
        }

        public static TweenerCore<Vector3, Path, PathOptions> SetLookAt(this TweenerCore<Vector3, Path, PathOptions> t,
            float lookAhead, Vector3? forwardDirection = null, Vector3? up = null)
        {
            if (t == null) return null;
            t.plugOptions.lookAhead = lookAhead;
            t.plugOptions.forward = forwardDirection;
            t.plugOptions.up = up;
            return t;
        }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t != null && !t.killed) t.Kill();
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            if (t != null && !t.killed) t.playing = false;
            return t;
        }

        public static T Play<T>(this T t) where T : Tween
        {
            if (t != null && !t.killed && !t.complete) t.playing = true;
            return t;
        }

        // Back to the start value, then plays.
        public static void Restart(this Tween t, bool includeDelay = true)
        {
            if (t == null || t.killed) return;
            t.elapsed = 0f;
            t.complete = false;
            t.apply(0f);
            t.playing = true;
        }

        // Length of the tween's path, start point included; 0 for a null or non-path tween.
        public static float PathLength(this Tween t)
        {
            TweenerCore<Vector3, Path, PathOptions> p = t as TweenerCore<Vector3, Path, PathOptions>;
            return p == null ? 0f : p.endValue.length;
        }
    }
}
