using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Runs coroutines on a host object of its own, the latest of each type kept for DestroyCoroutine.
/// </summary>
public class CoroutineManager : MonoBehaviour
{
    private static CoroutineManager m_host;
    private static Dictionary<CoroutineManagerType, Coroutine> m_coroutines = new Dictionary<CoroutineManagerType, Coroutine>();

    static CoroutineManager GetHost()
    {
        if (m_host == null)
        {
            m_host = new GameObject("CoroutineManager").AddComponent<CoroutineManager>();
            DontDestroyOnLoad(m_host.gameObject);
        }
        return m_host;
    }

    public static void CreateCoroutine(CoroutineManagerType type, IEnumerator routine)
    {
        m_coroutines[type] = GetHost().StartCoroutine(routine);
    }

    /// <summary>
    /// A coroutine that destroys its own type runs on until its next yield.
    /// </summary>
    public static void DestroyCoroutine(CoroutineManagerType type)
    {
        Coroutine coroutine;
        if (m_coroutines.TryGetValue(type, out coroutine))
        {
            m_coroutines.Remove(type);
            GetHost().StopCoroutine(coroutine);
        }
    }
}
