using System.Collections.Generic;

/// <summary>
/// Holds states by name; one of them is active at a time.
/// </summary>
public class StateContainer
{
    private Dictionary<string, State> m_states = new Dictionary<string, State>();
    private State m_activeState;

    public void RegisterState(State state)
    {
        m_states[state.GetName()] = state;
    }

    /// <summary>
    /// The active state is left before the named one is entered.
    /// </summary>
    public void ActiveState(string name)
    {
        if (m_activeState != null)
        {
            m_activeState.OnExit();
        }
        m_activeState = m_states[name];
        m_activeState.OnEnter();
    }

    public T GetState<T>(string name) where T : State
    {
        return m_states[name] as T;
    }
}
