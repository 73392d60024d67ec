/*
 * Shows the end-of-run report. On open it writes the run's Distance, calls SaveEndDistance, and
 * uses the returned flag to choose what to show. If the flag is set, it shows the new-best banner
 * with the Effect_lihua particles and the cheer sound. Otherwise it shows the plain score label
 * with its slide-in tween. It then fills the best number and the captions and replays the tweeners
 * found at creation. Restart dispatches restart and then start, and closes the report. Home
 * reopens the main view, closes the report and dispatches restart. Share opens the share view.
 */
using UnityEngine;
using System.Collections.Generic;

public class ReportViewModule : EventObserver, Module, ViewModule, ILanguage
{
    private GameObject m_gameobject;
    private Dictionary<string, GameObject> m_gameobjectDic;
    private GameObject RestartButton;
    public UILabel ScoreNumber;
    private UILabel BestNumber;
    private UILabel m_newBest;

    private UILabel m_bestLabel;
    private UILabel m_scoreLabel;
    private GameObject HomeButton;
    private GameObject m_shareButton;

    private UITweener[] tweerlist;

    private GameObject Effect_lihua;

    public GameObject OnCreate()
    {
        m_gameobject = GameObject.Instantiate(ResourcesManager.Load<GameObject>("Prefab/UI/ReportUI"));
        this.m_gameobjectDic = ViewTools.collectAllGameObjects(m_gameobject);

        this.m_shareButton = m_gameobjectDic["ShareButton"];

        this.RestartButton = m_gameobjectDic["RestartButton"];
        this.ScoreNumber = m_gameobjectDic["ScoreNumber"].GetComponent<UILabel>();

        this.BestNumber = m_gameobjectDic["BestNumber"].GetComponent<UILabel>();
        this.m_newBest = m_gameobjectDic["NewBest"].GetComponent<UILabel>();
        this.m_scoreLabel = m_gameobjectDic["Score"].GetComponent<UILabel>();
        this.m_bestLabel = m_gameobjectDic["Best"].GetComponent<UILabel>();

        this.HomeButton = m_gameobjectDic["HomeButton"];
        this.Effect_lihua = m_gameobjectDic["Effect_lihua"];

        // Gathered once; OnOpen restarts each of them on every open.
        tweerlist = m_gameobject.GetComponentsInChildren<UITweener>();


        UIEventListener.Get(this.RestartButton).onClick = RestartButtonHandler;
        UIEventListener.Get(this.HomeButton).onClick = HomeButtonHandler;
        UIEventListener.Get(this.m_shareButton).onClick = OnClickShareButton;
        return m_gameobject;
    }


    GameDataModule GetGameDataModule()
    {
        return Singleton<DataModuleManager>.GetSingleton().GetDataModule<GameDataModule>(DataNames.GameDataModule);
    }


    LanguageDataModule GetLanguageDataModule
    {
        get
        {
            return Singleton<DataModuleManager>.GetSingleton().GetDataModule<LanguageDataModule>(DataNames.LANGUAGE);
        }
    }




    public void OnOpen()
    {
        // The score text is written before SaveEndDistance runs, so it shows this run's Distance
        // whatever the save returns.
        ScoreNumber.text = GetGameDataModule().Distance.ToString();

        // The returned flag decides the rest of OnOpen, and the best number is read only after
        // this call.
        bool isNewBest = GetGameDataModule().SaveEndDistance();
        BestNumber.text = GetGameDataModule().getHistoryDistance().ToString();
        // Exactly one of the new-best banner and the plain score label is active after these two
        // lines.
        m_newBest.gameObject.SetActive(isNewBest);
        m_scoreLabel.gameObject.SetActive(!isNewBest);
        if(isNewBest)
        {
            ParticleSystemTool.Play(Effect_lihua);
            AudioPlayer.Builder().PlayAudio("Pack/Music/cheer", 1);
        }
        else
        {
            // On a run without a new best, the effect object is hidden.
            Effect_lihua.SetActive(false);
        }
        // Only the plain score label gets this explicit restart; on a new best it is inactive and
        // this step is skipped.
        if (m_scoreLabel.gameObject.activeSelf)
        {
            TweenPosition tween = m_scoreLabel.GetComponent<TweenPosition>();
            tween.ResetToBeginning();
            tween.PlayForward();
        }
     
        


        OnLanguageChange(GetLanguageDataModule.CurrentLanguage);
        foreach (var tween in tweerlist)
        {
            tween.ResetToBeginning();
            tween.PlayForward();
        }
    }    
    public void OnClose()
    {

    }
    public string GetName()
    {
        return ViewNames.ReportViewModule;
    }


    public void SubscribeEvents(EventSystem eventSystem)
    {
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
                var languageType = (LanguageType)((int)eventObject.m_eventObject);
                OnLanguageChange(languageType);
                break;
        }
    }

    private void RestartButtonHandler(GameObject obj)
    {
        // Restart is dispatched before start, the same order the guide confirm dialog's start
        // button uses.
        Singleton<EventSystem>.GetSingleton().DispatchEvent(new EventObject(EventId.REPORT_CLICK_RESTART, null));
        Singleton<EventSystem>.GetSingleton().DispatchEvent(new EventObject(EventId.START_GAME_BUTTON_CLICK, null));
        Singleton<ViewModuleManager>.GetSingleton().CloseView(ViewNames.ReportViewModule);
        AudioPlayer.Builder().PlayAudio("Pack/Music/button", 1);
    }

    /// <summary>
    /// Opens the main view before closing this one, and dispatches only the restart event, without
    /// START_GAME_BUTTON_CLICK.
    /// </summary>
    private void HomeButtonHandler(GameObject obj)
    {
        AudioPlayer.Builder().PlayAudio("Pack/Music/button", 1);
        Singleton<ViewModuleManager>.GetSingleton().OpenView(ViewNames.MainViewModule);
        Singleton<ViewModuleManager>.GetSingleton().CloseView(ViewNames.ReportViewModule);
        Singleton<EventSystem>.GetSingleton().DispatchEvent(new EventObject(EventId.REPORT_CLICK_RESTART, null));
    }

    private void OnClickShareButton(GameObject obj)
    {
        Singleton<ViewModuleManager>.GetSingleton().OpenView(ViewNames.SHARE);
    }
    /// <summary>
    /// Each label is null-checked. Ids 7, 8 and 9 fill the banner, score and best captions, and
    /// languageType is not read.
    /// </summary>
    public void OnLanguageChange(LanguageType languageType)
    {


        if (m_newBest != null)
        {
            m_newBest.text = LanguageManager.GetInfoByID(7);
        }
        if (m_scoreLabel != null)
        {
            m_scoreLabel.text = LanguageManager.GetInfoByID(8);
        }

        if (m_bestLabel != null)
        {
            m_bestLabel.text = LanguageManager.GetInfoByID(9);
        }
    }
}
