/*
 * Builds the title screen with a rating button, an audio-settings button and a start area. Its
 * texts come from the language table together with the stored play count and best distance.
 * Tapping start dispatches RESET_GAME_START_DIRECTION while the guide is pending and
 * START_GAME_BUTTON_CLICK otherwise, then closes this view. A language event rewrites all three
 * texts once the view exists.
 */
using UnityEngine;
using System.Collections.Generic;
class MainViewModule :EventObserver, Module, ViewModule, ILanguage
{
    private GameObject m_gameobject;
    private Dictionary<string, GameObject> m_gameobjectDic;
    private GameObject m_assessBotton;
    private GameObject m_settingButton;
    private UILabel m_topToStartLabel;
    private GameObject StartSprite;

    private UILabel GamePlaysLabel;
    private UILabel BestScoreLabel;

    /// <summary>
    /// The store page address that the rating button opens.
    /// </summary>
    private string m_url = "https://play.google.com/store/apps/details?id=com.example.DontConnectWrong";


    GameDataModule GetGameDataModule
    {
        get
        {
            return Singleton<DataModuleManager>.GetSingleton().GetDataModule<GameDataModule>(DataNames.GameDataModule);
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
        m_gameobject = GameObject.Instantiate(ResourcesManager.Load<GameObject>("Prefab/UI/mainUI"));
        this.m_gameobjectDic = ViewTools.collectAllGameObjects(m_gameobject);
        this.m_assessBotton = m_gameobjectDic["AssessBotton"];
        // This field is bound to the object named AudioBotton, and its click opens the SETTING
        // view.
        this.m_settingButton = m_gameobjectDic["AudioBotton"];
        this.m_topToStartLabel = m_gameobjectDic["startlabel"].GetComponent<UILabel>();
        this.StartSprite = m_gameobjectDic["StartSprite"];
        this.GamePlaysLabel = m_gameobjectDic["GamePlaysLabel"].GetComponent<UILabel>();
        this.BestScoreLabel = m_gameobjectDic["BestScoreLabel"].GetComponent<UILabel>();

        UIEventListener.Get(m_assessBotton).onClick = OnClickAssessBotton;
        UIEventListener.Get(m_settingButton).onClick = OnClickSettingBotton;
        UIEventListener.Get(StartSprite).onClick = OnStartSprite;

   

        return m_gameobject;
    }

    public void OnOpen()
    {
        // Texts, including the play count and best distance, are rebuilt on each open, so they
        // show data saved since the last open.
        OnLanguageChange(GetLanguageDataModule.CurrentLanguage);
    }

  

    public void OnClose()
    {

    }

    public string GetName()
    {
        return ViewNames.MainViewModule;
    }

    public void SubscribeEvents(EventSystem eventSystem)
    {
        eventSystem.SubscribeEvent(EventId.LanguageType, this);
    }

    public void HandleEvent(EventObject eventObject)
    {
        // Ignored until OnCreate has built the view.
        if (m_gameobject == null)
        {
            return;
        }
        switch (eventObject.m_eventId)
        {
            case EventId.LanguageType:
                var languageType = (LanguageType)((int)eventObject.m_eventObject);
                OnLanguageChange(languageType);
                break;
        }
    }

    private void OnClickAssessBotton(GameObject obj)
    {
        AudioPlayer.Builder().PlayAudio("Pack/Music/button", 1);
        // The button sound is played first, then Application.OpenURL receives the stored address.
        Application.OpenURL(m_url);
    }

    private void OnClickSettingBotton(GameObject obj)
    {
        Singleton<ViewModuleManager>.GetSingleton().OpenView(ViewNames.SETTING);
        AudioPlayer.Builder().PlayAudio("Pack/Music/button",1);
    }

    private void OnStartSprite(GameObject obj)
    {
       
        // Both branches dispatch exactly one event, and the view closes afterwards in either case.
        if (GetGameDataModule.IsGuide())
        {
            Singleton<EventSystem>.GetSingleton().DispatchEvent(new EventObject(EventId.RESET_GAME_START_DIRECTION, null));
        }
        else
        {
            Singleton<EventSystem>.GetSingleton().DispatchEvent(new EventObject(EventId.START_GAME_BUTTON_CLICK, null));
        }
        Singleton<ViewModuleManager>.GetSingleton().CloseView(ViewNames.MainViewModule);
    }


    public void OnLanguageChange(LanguageType languageType)
    {
        if (m_topToStartLabel != null)
        {
            this.m_topToStartLabel.text = LanguageManager.GetInfoByID(5);
        }

        if(GamePlaysLabel != null)
        {
            // The caption and the count are joined with a colon; for caption T and 12 plays this
            // shows T:12.
            this.GamePlaysLabel.text = LanguageManager.GetInfoByID(18) + ":" + GetGameDataModule.GetPlayTimes().ToString();
        }

        if(BestScoreLabel != null)
        {
            // Built the same way, with the value from getHistoryDistance after the colon.
            this.BestScoreLabel.text = LanguageManager.GetInfoByID(9) +":"+ GetGameDataModule.getHistoryDistance();
        }
    }

}
