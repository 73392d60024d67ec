// Stand-in for the Unity engine's player loop: the host drives it frame by frame (Frame, Touch, TapGui, Pause, Quit).
// Not a Unity type; the host API of this stand-in.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> s_objects = new List<GameObject>();
        static readonly List<Component> s_leaving = new List<Component>();
        static readonly Dictionary<(Type, string), MethodInfo> s_methods = new Dictionary<(Type, string), MethodInfo>();
        static bool s_hasTouch;
        static Vector3 s_touch;
        static string s_guiTap;

        public static int frameCount { get; private set; }
        public static bool paused { get; private set; }

        // Exceptions thrown by the game's message methods and coroutines (printed to standard error, play goes on).
        public static readonly List<Exception> Exceptions = new List<Exception>();

        // The live GameObjects, in the order they were made.
        public static IList<GameObject> AllObjects { get { return s_objects.AsReadOnly(); } }

        // The live GameObjects, roots in the order they were made, each followed by its children depth first.
        public static List<GameObject> InHierarchyOrder()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject go in s_objects)
                if (go.transform.parent == null) AddTree(go.transform, list);
            return list;
        }

        static void AddTree(Transform t, List<GameObject> list)
        {
            if (t.m_destroyed) return;
            list.Add(t.gameObject);
            foreach (Transform c in t.m_children) AddTree(c, list);
        }

        // The labels of the GUILayout buttons drawn in the last frame.
        public static IList<string> GuiButtons { get { return GUILayout.s_drawn.AsReadOnly(); } }

        public static void Touch(Vector3 screenPosition) { s_hasTouch = true; s_touch = screenPosition; }

        public static void TapGui(string label) { s_guiTap = label; }

        public static void Frame()
        {
            frameCount++;
            int fps = Application.targetFrameRate > 0 ? Application.targetFrameRate : 30;
            Time.deltaTime = Time.timeScale / fps;
            Time.s_time += Time.deltaTime;
            Input.s_mouseDown = s_hasTouch;
            if (s_hasTouch) Input.mousePosition = s_touch;
            s_hasTouch = false;
            GUILayout.s_tap = s_guiTap;
            s_guiTap = null;

            // As in Unity, a script that starts is told the pause state too.
            foreach (MonoBehaviour mb in Behaviours())
                if (Runs(mb) && !mb.m_started) { mb.m_started = true; Send(mb, "Start"); Send(mb, "OnApplicationPause", paused); }
            foreach (MonoBehaviour mb in Behaviours())
                if (Runs(mb) && mb.m_started) Send(mb, "Update");
            foreach (MonoBehaviour mb in Behaviours())
                foreach (Coroutine co in mb.m_coroutines.ToArray())
                    if (co.Ready()) co.Advance();
            Physics.DetectTriggers();
            GUILayout.s_drawn.Clear();
            foreach (MonoBehaviour mb in Behaviours())
                if (Runs(mb)) Send(mb, "OnGUI");

            Input.s_mouseDown = false;
            GUILayout.s_tap = null;
            foreach (Component c in s_leaving.ToArray())
            {
                if (c is Transform t)
                {
                    if (t.m_parent != null) t.m_parent.m_children.Remove(t);
                }
                else c.gameObject.m_components.Remove(c);
            }
            s_leaving.Clear();
        }

        // Toggles the app between background and foreground.
        public static void Pause()
        {
            paused = !paused;
            foreach (MonoBehaviour mb in Behaviours()) Send(mb, "OnApplicationPause", paused);
        }

        public static void Quit()
        {
            foreach (MonoBehaviour mb in Behaviours()) Send(mb, "OnApplicationQuit");
        }

        static bool Runs(MonoBehaviour mb)
        {
            return !mb.m_destroyed && mb.m_awoken && mb.enabled && mb.gameObject.activeInHierarchy;
        }

        // Every live, awoken MonoBehaviour at this moment.
        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in s_objects.ToArray())
                foreach (Component c in go.m_components)
                    if (c is MonoBehaviour mb && mb.m_awoken && !mb.m_destroyed) list.Add(mb);
            return list;
        }

        internal static void Register(GameObject go) { s_objects.Add(go); }

        internal static void Unregister(GameObject go)
        {
            s_objects.Remove(go);
            s_leaving.Add(go.transform);
        }

        internal static void LeaveAtEndOfFrame(Component c) { s_leaving.Add(c); }

        internal static void Awake(MonoBehaviour mb)
        {
            if (mb.m_awoken) return;
            mb.m_awoken = true;
            Send(mb, "Awake");
        }

        // After SetActive or a new parent: wakes the components that became active, stops the coroutines of those that did not stay.
        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            if (!go.m_live) return;
            bool now = go.activeInHierarchy;
            if (now && !wasActive) WakeTree(go);
            if (!now && wasActive)
                foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>(true)) mb.StopAllCoroutines();
        }

        internal static void WakeTree(GameObject go)
        {
            if (go.m_destroyed || !go.activeInHierarchy) return;
            foreach (Component c in go.m_components.ToArray())
                if (c is MonoBehaviour mb && !mb.m_destroyed) Awake(mb);
            foreach (Transform child in go.transform.m_children.ToArray()) WakeTree(child.gameObject);
        }

        // Calls a message method by name (private allowed; a method may leave out its one parameter).
        internal static void Send(MonoBehaviour mb, string message, params object[] args)
        {
            MethodInfo m = Find(mb.GetType(), message);
            if (m == null) return;
            int n = m.GetParameters().Length;
            if (n > args.Length) return;
            object[] pass = n == 0 ? null : args;
            try { m.Invoke(mb, pass); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        static MethodInfo Find(Type type, string message)
        {
            if (s_methods.TryGetValue((type, message), out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == message && m.GetParameters().Length <= 1) { found = m; break; }
            s_methods[(type, message)] = found;
            return found;
        }

        internal static void Report(Exception e)
        {
            Exceptions.Add(e);
            Console.Error.WriteLine("Exception: " + e);
        }
    }
}
