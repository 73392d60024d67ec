/*
 * Starts analytics with an app key and a channel chosen in the inspector, then forwards events.
 * Awake stores the instance in m_builder, Start initialises the SDK and keeps the object across
 * scenes, and SendMessageByID forwards events.
 */
using UnityEngine;

public enum ChannelType
{
    Android = 0,
    Malaysia = 1,
    Israel = 2,
    Ireland = 3,
}

public class UmengUtils : MonoBehaviour
{
    public ChannelType m_channel;
    private string m_appKey = "YOUR_UMENG_APP_KEY";
    static public UmengUtils m_builder = null;

    void Awake()
    {
        m_builder = this;
    }

    void Start()
    {
        // The channel id is the enum member's name, for example "Malaysia" for
        // ChannelType.Malaysia.
        Umeng.Analytics.StartWithAppKeyAndChannelId(m_appKey, m_channel.ToString());
        Umeng.Analytics.SetLogEnabled(false);
        DontDestroyOnLoad(gameObject);
    }

    public void SendMessageByID(string eventId)
    {
        Umeng.Analytics.Event(eventId);
    }

    public void SendMessageByID(string eventId, string value)
    {
        Umeng.Analytics.Event(eventId, value);
    }
}
