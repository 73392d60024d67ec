/// <summary>
/// A module that keeps game data; registered with DataModuleManager.
/// </summary>
public interface DataModule : Module
{
}
