/// <summary>
/// A state of a StateContainer, entered and left by ActiveState.
/// </summary>
public abstract class State
{
    public abstract void OnEnter();

    public abstract void OnExit();

    public abstract string GetName();
}
