/// <summary>
/// One shared instance per type, made on the first GetSingleton.
/// </summary>
public class Singleton<T> where T : new()
{
    private static T m_instance;

    public static T GetSingleton()
    {
        if (m_instance == null)
        {
            m_instance = new T();
        }
        return m_instance;
    }
}
