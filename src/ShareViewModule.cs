/*
 * Builds the share screen from a prefab and wires three buttons: share text, share a screenshot,
 * and close. Both share buttons clear IsFirstShare in ShareDataModule before passing the work to
 * ShareUtils.m_builder. The image button also closes the view before the capture. Labels are
 * filled from LanguageManager on open and on each LanguageType event, and events that arrive
 * before OnCreate are ignored.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Share screen opened from the report: shares the game's text or a screenshot through ShareUtils.
/// </summary>
class ShareViewModule : EventObserver, Module, ViewModule, ILanguage
{
    private GameObject m_gameobject;
    private Dictionary<string, GameObject> m_gameobjectDic;
    private GameObject m_textButton;
    private GameObject m_imageButton;
    private GameObject m_closeButton;
    private UILabel m_titleLabel;
    private UILabel m_textLabel;
    private UILabel m_imageLabel;
    private UILabel m_closeLabel;

    ShareDataModule GetShareDataModule
    {
        get
        {
            return Singleton<DataModuleManager>.GetSingleton().GetDataModule<ShareDataModule>(DataNames.SHARE);
        }
    }

    LanguageDataModule GetLanguageDataModule
    {
        get
        {
            return Singleton<DataModuleManager>.GetSingleton().GetDataModule<LanguageDataModule>(DataNames.LANGUAGE);
        }
    }

    public GameObject OnCreate()
    {
        // The prefab goes through ResourcesManager, so a reopen after the view is destroyed reuses
        // the loaded asset.
        m_gameobject = GameObject.Instantiate(ResourcesManager.Load<GameObject>("Prefab/UI/ShareUI"));
        this.m_gameobjectDic = ViewTools.collectAllGameObjects(m_gameobject);
        // A missing object name in the prefab throws KeyNotFoundException here.
        this.m_textButton = m_gameobjectDic["ShareTextButton"];
        this.m_imageButton = m_gameobjectDic["ShareImageButton"];
        this.m_closeButton = m_gameobjectDic["ShareCloseButton"];
        this.m_titleLabel = m_gameobjectDic["ShareTitleLabel"].GetComponent<UILabel>();
        this.m_textLabel = m_gameobjectDic["ShareTextLabel"].GetComponent<UILabel>();
        this.m_imageLabel = m_gameobjectDic["ShareImageLabel"].GetComponent<UILabel>();
        this.m_closeLabel = m_gameobjectDic["ShareCloseLabel"].GetComponent<UILabel>();

        UIEventListener.Get(m_textButton).onClick = OnClickTextButton;
        UIEventListener.Get(m_imageButton).onClick = OnClickImageButton;
        UIEventListener.Get(m_closeButton).onClick = OnClickCloseButton;
        return m_gameobject;
    }

    public void OnOpen()
    {
        // Texts are refreshed on every open, since the language may have changed while the view
        // was closed.
        OnLanguageChange(GetLanguageDataModule.CurrentLanguage);
    }

    public void OnClose()
    {

    }

    public string GetName()
    {
        return ViewNames.SHARE;
    }

    public void SubscribeEvents(EventSystem eventSystem)
    {
        eventSystem.SubscribeEvent(EventId.LanguageType, this);
    }

    public void HandleEvent(EventObject eventObject)
    {
        // Subscribed at registration, so language events can arrive before the view object exists.
        if (m_gameobject == null)
        {
            return;
        }
        switch (eventObject.m_eventId)
        {
            case EventId.LanguageType:
                // The payload must be a boxed int for this unboxing to work.
                var languageType = (LanguageType)((int)eventObject.m_eventObject);
                OnLanguageChange(languageType);
                break;
        }
    }

    private void OnClickTextButton(GameObject obj)
    {
        AudioPlayer.Builder().PlayAudio("Pack/Music/button", 1);
        // The flag is cleared before the share call, whatever that call then does.
        GetShareDataModule.IsFirstShare = false;
        ShareUtils.m_builder.OnShareText();
    }

    private void OnClickImageButton(GameObject obj)
    {
        AudioPlayer.Builder().PlayAudio("Pack/Music/button", 1);
        // Text and image shares both clear the flag.
        GetShareDataModule.IsFirstShare = false;
        // The view closes before the capture so that the screenshot shows the screen behind it.
        Singleton<ViewModuleManager>.GetSingleton().CloseView(ViewNames.SHARE);
        // The capture is started first and the image share is given the delay that follows the
        // capture.
        ShareUtils.m_builder.CaptureScreenshot();
        // Half a second between the capture and the share, so the file is written first.
        ShareUtils.m_builder.OnShareImage(0.5f);
    }

    private void OnClickCloseButton(GameObject obj)
    {
        // Closing without sharing leaves IsFirstShare as it was.
        AudioPlayer.Builder().PlayAudio("Pack/Music/button", 1);
        Singleton<ViewModuleManager>.GetSingleton().CloseView(ViewNames.SHARE);
    }

    /// <summary>
    /// Labels are null-checked, so a call before OnCreate changes nothing. The languageType
    /// argument is not read; LanguageManager reads the stored current language.
    /// </summary>
    public void OnLanguageChange(LanguageType languageType)
    {
        if (m_titleLabel != null)
        {
            m_titleLabel.text = LanguageManager.GetInfoByID(26);
        }
        if (m_textLabel != null)
        {
            m_textLabel.text = LanguageManager.GetInfoByID(27);
        }
        if (m_imageLabel != null)
        {
            m_imageLabel.text = LanguageManager.GetInfoByID(28);
        }
        if (m_closeLabel != null)
        {
            m_closeLabel.text = LanguageManager.GetInfoByID(25);
        }
    }
}
