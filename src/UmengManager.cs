using UnityEngine;


public class UmengManager : MonoBehaviour
{
    public UmengManager()
    {
    }


    void Start()
    {
        DontDestroyOnLoad(transform.gameObject);

        // Opens the first session with the key and channel the library already holds.
        Umeng.Analytics.onResume(Umeng.Analytics.AppKey, Umeng.Analytics.ChannelId);
    }

    bool isPause = true;
    /// <summary>
    /// Each call flips isPause, so calls alternate, starting with onPause, without reading Unity's
    /// pause flag.
    /// </summary>
    void OnApplicationPause()
    {
        if (isPause)
        {
            Umeng.Analytics.onPause();
        }
        else
        {
            Umeng.Analytics.onResume(Umeng.Analytics.AppKey, Umeng.Analytics.ChannelId);
        }

        isPause = !isPause;

    }

    void OnApplicationQuit()
    {
        Umeng.Analytics.onKillProcess();
    }
}
