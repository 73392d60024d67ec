/*
 * Builds the settings screen from a prefab, finds its buttons and labels by object name and wires
 * three click handlers. Texts are filled from LanguageManager by table ids whenever the view
 * opens, the language changes or the sound is toggled. The sound button asks AudioDataModule to
 * store the flipped setting through an event and then reads it back. The language button steps
 * through LanguageType values and announces the choice with two events. Events that arrive before
 * OnCreate has built the object are ignored.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Settings screen: turns sound on or off, steps through the languages and closes.
/// </summary>
class SettingViewModule : EventObserver, Module, ViewModule, ILanguage
{
    private GameObject m_gameobject;
    /// <summary>
    /// Objects found by name in the prefab; a name that is not there throws KeyNotFoundException
    /// during OnCreate.
    /// </summary>
    private Dictionary<string, GameObject> m_gameobjectDic;
    private GameObject m_soundButton;
    private GameObject m_languageButton;
    private GameObject m_closeButton;
    private UILabel m_titleLabel;
    private UILabel m_soundLabel;
    private UILabel m_languageCaptionLabel;
    private UILabel m_languageNameLabel;
    private UILabel m_closeLabel;

    AudioDataModule GetAudioDataModule
    {
        get
        {
            return Singleton<DataModuleManager>.GetSingleton().GetDataModule<AudioDataModule>(DataNames.AUDIO);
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
        m_gameobject = GameObject.Instantiate(ResourcesManager.Load<GameObject>("Prefab/UI/SettingUI"));
        this.m_gameobjectDic = ViewTools.collectAllGameObjects(m_gameobject);
        this.m_soundButton = m_gameobjectDic["SoundButton"];
        this.m_languageButton = m_gameobjectDic["LanguageButton"];
        this.m_closeButton = m_gameobjectDic["SettingCloseButton"];
        this.m_titleLabel = m_gameobjectDic["SettingTitleLabel"].GetComponent<UILabel>();
        this.m_soundLabel = m_gameobjectDic["SoundLabel"].GetComponent<UILabel>();
        this.m_languageCaptionLabel = m_gameobjectDic["LanguageCaptionLabel"].GetComponent<UILabel>();
        this.m_languageNameLabel = m_gameobjectDic["LanguageNameLabel"].GetComponent<UILabel>();
        this.m_closeLabel = m_gameobjectDic["SettingCloseLabel"].GetComponent<UILabel>();

        // Assignment replaces any click handler already on the listener rather than adding one.
        UIEventListener.Get(m_soundButton).onClick = OnClickSoundButton;
        UIEventListener.Get(m_languageButton).onClick = OnClickLanguageButton;
        UIEventListener.Get(m_closeButton).onClick = OnClickCloseButton;
        return m_gameobject;
    }

    /// <summary>
    /// Texts are refreshed on every open, since the language or sound setting may have changed
    /// while the view was closed.
    /// </summary>
    public void OnOpen()
    {
        OnLanguageChange(GetLanguageDataModule.CurrentLanguage);
    }

    public void OnClose()
    {

    }

    public string GetName()
    {
        return ViewNames.SETTING;
    }

    public void SubscribeEvents(EventSystem eventSystem)
    {
        // Subscribed when the module is registered, which can be long before the view is created;
        // HandleEvent guards against that.
        eventSystem.SubscribeEvent(EventId.LanguageType, this);
    }

    public void HandleEvent(EventObject eventObject)
    {
        if (m_gameobject == null)
        {
            return;
        }
        switch (eventObject.m_eventId)
        {
            case EventId.LanguageType:
                // The payload must be a boxed int, because unboxing a boxed value of any other
                // type throws InvalidCastException.
                var languageType = (LanguageType)((int)eventObject.m_eventObject);
                OnLanguageChange(languageType);
                break;
        }
    }

    private void OnClickSoundButton(GameObject obj)
    {
        AudioPlayer.Builder().PlayAudio("Pack/Music/button", 1);
        // AudioDataModule saves the flipped value; the listener volume follows it at once, as
        // GameState.OnEnter applies it at launch.
        Singleton<EventSystem>.GetSingleton().DispatchEvent(new EventObject(EventId.BTN_SOUND_CLICK, !GetAudioDataModule.IsAudioOpen));
        AudioListener.volume = GetAudioDataModule.IsAudioOpen ? 1 : 0;
        OnLanguageChange(GetLanguageDataModule.CurrentLanguage);
    }

    private void OnClickLanguageButton(GameObject obj)
    {
        AudioPlayer.Builder().PlayAudio("Pack/Music/button", 1);
        // After the last language comes the first.
        int next = (int)GetLanguageDataModule.CurrentLanguage + 1;
        // Values step by one up to KOREAN; from KOREAN the next is ENGLISH.
        if (next > (int)LanguageType.KOREAN)
        {
            next = (int)LanguageType.ENGLISH;
        }
        // The language is stored first, then every open view (this one too) re-reads its texts.
        Singleton<EventSystem>.GetSingleton().DispatchEvent(new EventObject(EventId.CHANGE_LANGUAGE_VIEW, next));
        Singleton<EventSystem>.GetSingleton().DispatchEvent(new EventObject(EventId.LanguageType, next));
    }

    private void OnClickCloseButton(GameObject obj)
    {
        AudioPlayer.Builder().PlayAudio("Pack/Music/button", 1);
        Singleton<ViewModuleManager>.GetSingleton().CloseView(ViewNames.SETTING);
    }

    /// <summary>
    /// Also refreshes the sound state, which is read from AudioDataModule each time.
    /// </summary>
    public void OnLanguageChange(LanguageType languageType)
    {
        // Each label is checked for null, so the method can run before OnCreate has found the
        // labels.
        if (m_titleLabel != null)
        {
            m_titleLabel.text = LanguageManager.GetInfoByID(20);
        }
        if (m_soundLabel != null)
        {
            // Text 21 is shown while sound is on and 22 while it is off, so this line changes
            // after each toggle.
            m_soundLabel.text = LanguageManager.GetInfoByID(GetAudioDataModule.IsAudioOpen ? 21 : 22);
        }
        if (m_languageCaptionLabel != null)
        {
            m_languageCaptionLabel.text = LanguageManager.GetInfoByID(23);
        }
        if (m_languageNameLabel != null)
        {
            m_languageNameLabel.text = LanguageManager.GetInfoByID(24);
        }
        if (m_closeLabel != null)
        {
            // Id 25 is the same row the share view uses for its close label.
            m_closeLabel.text = LanguageManager.GetInfoByID(25);
        }
    }
}
