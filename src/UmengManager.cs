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
    /// Each call flips isPause, so calls alternate, starting with onPause. A call whose pause flag
    /// is not the awaited one, as Unity's not-paused call at startup, is skipped.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus != isPause) return;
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
