// Stand-in for the Unity engine's immediate-mode GUILayout: a Button is "pressed" when the host armed a GUI tap
// with its label (Engine.TapGui); the labels drawn in the last OnGUI pass are kept for the host.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUILayout
    {
        internal static string s_tap;
        internal static readonly List<string> s_drawn = new List<string>();

        public static void Space(float pixels) { }

        public static bool Button(string text)
        {
            s_drawn.Add(text);
            return text == s_tap;
        }
    }
}
