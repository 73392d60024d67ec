using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Resources.Load that keeps what it has loaded, so that preloads serve later loads.
/// </summary>
public class ResourcesManager
{
    private static Dictionary<string, Object> m_loaded = new Dictionary<string, Object>();

    public static T Load<T>(string path) where T : Object
    {
        Object loaded;
        if (!m_loaded.TryGetValue(path, out loaded) || !(loaded is T))
        {
            loaded = Resources.Load<T>(path);
            if (loaded != null)
            {
                m_loaded[path] = loaded;
            }
        }
        return loaded as T;
    }
}
