// Stand-in for the Unity engine's Debug: log lines printed to standard output.
namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { System.Console.WriteLine("Debug.Log: " + message); }

        public static void LogError(object message) { System.Console.WriteLine("Debug.LogError: " + message); }
    }
}
