// Stand-in for the Unity engine's Time: scaled frame time set by Engine.Frame.
namespace UnityEngine
{
    public static class Time
    {
        internal static double s_time;

        public static float deltaTime { get; internal set; }
        public static float time { get { return (float)s_time; } }
        public static float timeScale = 1f;
    }
}
