// Stand-in for NGUI's EventDelegate: a wrapped parameterless callback.
public class EventDelegate
{
    public delegate void Callback();

    readonly Callback m_callback;

    public EventDelegate(Callback call) { m_callback = call; }

    public void Execute()
    {
        if (m_callback != null) m_callback();
    }
}
