/// <summary>
/// An event id from EventId with an optional payload.
/// </summary>
public class EventObject
{
    public int m_eventId;
    public object m_eventObject;

    public EventObject(int eventId)
    {
        m_eventId = eventId;
    }

    public EventObject(int eventId, object eventObject)
    {
        m_eventId = eventId;
        m_eventObject = eventObject;
    }
}
