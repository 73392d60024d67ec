// Stand-in for the Umeng analytics service: each call is printed as `analytics: <Method>(<args>)`; the app key and
// channel it was started with are kept.
namespace Umeng
{
    public static class Analytics
    {
        public static string AppKey { get; private set; }
        public static string ChannelId { get; private set; }

        static void Print(string method, params object[] args)
        {
            System.Console.WriteLine("analytics: " + method + "(" + string.Join(", ", args) + ")");
        }

        public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
        {
            AppKey = appKey;
            ChannelId = channelId;
            Print("StartWithAppKeyAndChannelId", appKey, channelId);
        }

        public static void SetLogEnabled(bool value) { Print("SetLogEnabled", value); }

        public static void Event(string eventId) { Print("Event", eventId); }

        public static void Event(string eventId, string label) { Print("Event", eventId, label); }

        public static void onResume(string appKey, string channelId) { Print("onResume", appKey, channelId); }

        public static void onPause() { Print("onPause"); }

        public static void onKillProcess() { Print("onKillProcess"); }
    }
}
