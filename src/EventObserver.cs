/// <summary>
/// Contract for anything that receives EventObject instances through HandleEvent.
/// </summary>
public interface EventObserver
{
    void HandleEvent(EventObject eventObject);
}
