/*
 * Bridges Unity to an Android Java class for sharing text or a screenshot and logs replies. Awake
 * publishes the instance through the static m_builder field, and Start creates the Java object.
 * The Java object is given this object's name and the string "CallBack", which matches the public
 * CallBack method. That method feeds each reply into DebugLog. The share calls rely on Start
 * having run first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ShareUtils : MonoBehaviour
{
    public const string m_screenshot = "Screenshot.png";
    public const string m_info = "本游戏网址：http://baidu.com";
    static public ShareUtils m_builder = null;

    private int m_id;
    List<string> m_texts = new List<string>();
    AndroidJavaObject m_androidObject;

    void Awake()
    {
        // Each Awake overwrites the static, so the last instance to wake is the one reached
        // through m_builder.
        m_builder = this;
    }

    void Start()
    {
        m_androidObject = new AndroidJavaObject("com.unity.sdks.Share", this.gameObject.name, "CallBack");
    }

    public void DebugLog(string info)
    {
        // The counter starts at zero, so the first entry is stored as "1:" followed by the text.
        m_id++;
        m_texts.Add(m_id + ":" + info);
    }

    /// <summary>
    /// 分享文本
    /// </summary>
    public void OnShareText()
    {
        // Passes the fixed info string with an empty image path, so only text is shared.
        m_androidObject.Call("Show", "分享到", "分享到", m_info, string.Empty);
    }

    public void CaptureScreenshot()
    {
        // The file name is the same one WaitScreenshot later reads from persistentDataPath.
        Application.CaptureScreenshot(m_screenshot);
    }

    /// <summary>
    /// 分享截图
    /// </summary>
    public void OnShareImage(float time = 0)
    {
        // With the default time of 0, the share still happens in a coroutine after
        // WaitForSeconds(0).
        StartCoroutine(WaitScreenshot(time));
    }

    IEnumerator WaitScreenshot(float time)
    {
        yield return new WaitForSeconds(time);
        // Passes empty text and the screenshot file path, so a capture is expected before this
        // runs.
        m_androidObject.Call("Show", "分享到", "分享到", string.Empty, Application.persistentDataPath + "/" + m_screenshot);
    }

    /// <summary>
    /// 回调函数
    /// </summary>
    public void CallBack(string data)
    {
        DebugLog(data);
    }
}
