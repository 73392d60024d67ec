// Stand-in for the Unity engine's Input and Screen: one touch a frame, set by the host through Engine.Touch; a 720x1280 screen.
namespace UnityEngine
{
    public static class Input
    {
        internal static bool s_mouseDown;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButtonDown(int button) { return button == 0 && s_mouseDown; }
    }

    public static class Screen
    {
        public static int width { get { return 720; } }
        public static int height { get { return 1280; } }
    }
}
