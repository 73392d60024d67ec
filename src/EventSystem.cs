using System.Collections.Generic;

/// <summary>
/// Hands each event to the observers of its id in the order they subscribed.
/// </summary>
public class EventSystem
{
    private Dictionary<int, List<EventObserver>> m_observers = new Dictionary<int, List<EventObserver>>();

    public void SubscribeEvent(int eventId, EventObserver observer)
    {
        List<EventObserver> list;
        if (!m_observers.TryGetValue(eventId, out list))
        {
            list = new List<EventObserver>();
            m_observers[eventId] = list;
        }
        list.Add(observer);
    }

    public void UnSubscribeEvent(int eventId, EventObserver observer)
    {
        List<EventObserver> list;
        if (m_observers.TryGetValue(eventId, out list))
        {
            list.Remove(observer);
        }
    }

    /// <summary>
    /// Observers subscribed during the dispatch wait for the next event; those unsubscribed during it are skipped.
    /// </summary>
    public void DispatchEvent(EventObject eventObject)
    {
        List<EventObserver> list;
        if (!m_observers.TryGetValue(eventObject.m_eventId, out list))
        {
            return;
        }
        foreach (EventObserver observer in list.ToArray())
        {
            if (list.Contains(observer))
            {
                observer.HandleEvent(eventObject);
            }
        }
    }
}
