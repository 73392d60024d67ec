/*
 * Shows the dialog that closes the guide, with two choices. Start resets the press count, saves
 * the guide, dispatches the restart and start-game events in that order, and closes both this
 * dialog and the guide view. Again dispatches INIT_GAME, closes only this dialog and resets the
 * press count so the guide can run again. Texts are filled when the view opens; the class
 * subscribes to no events, so they are not refreshed while it stays open.
 */
using UnityEngine;
using System.Collections.Generic;
class GuideConfirmViewModule : EventObserver, Module, ViewModule, ILanguage
{
    private GameObject m_gameobject;
    private Dictionary<string, GameObject> m_gameobjectDic;
    private GameObject againLearnButton;
    private GameObject startGameButton;
    private UILabel titleLabel;
    private UILabel startLabel;
    private UILabel againLabel;

    LanguageDataModule GetLanguageDataModule
    {
        get
        {
            // Fetched fresh from DataModuleManager on each access.
            return Singleton<DataModuleManager>.GetSingleton().GetDataModule<LanguageDataModule>(DataNames.LANGUAGE);
        }
    }



    public GameObject OnCreate()
    {
        m_gameobject = GameObject.Instantiate(ResourcesManager.Load<GameObject>("Prefab/UI/GuideConfirmUI"));
        this.m_gameobjectDic = ViewTools.collectAllGameObjects(m_gameobject);
        this.againLearnButton = m_gameobjectDic["againLearnButton"];
        this.startGameButton = m_gameobjectDic["startGameButton"];
        this.titleLabel = m_gameobjectDic["titleLabel"].GetComponent<UILabel>();
        this.startLabel = m_gameobjectDic["startLabel"].GetComponent<UILabel>();
        this.againLabel = m_gameobjectDic["againLabel"].GetComponent<UILabel>();

        // Both buttons are bound once here; OnOpen does not bind them again.
        ViewTools.subscribeButtonEvent(startGameButton, new EventDelegate(startGameButtonHandler));
        ViewTools.subscribeButtonEvent(againLearnButton, new EventDelegate(againLearnButtonHandler));
        return m_gameobject;
    }




    GameDataModule GetGameDataModule()
    {
        return Singleton<DataModuleManager>.GetSingleton().GetDataModule<GameDataModule>(DataNames.GameDataModule);
    }

    public void OnOpen()
    {
        OnLanguageChange(GetLanguageDataModule.CurrentLanguage);
    }    
    public void OnClose()
    {

    }
    public string GetName()
    {
        return ViewNames.GuideConfirmViewModule;
    }


    public void SubscribeEvents(EventSystem eventSystem)
    {
    }


    public void HandleEvent(EventObject eventObject)
    {
    }


    private void startGameButtonHandler()
    {
        // The count is cleared before saveGuide and before either event is dispatched.
        GetGameDataModule().Guide_HandleNum = 0;
        GetGameDataModule().saveGuide();
        // This is the same pair in the same order that the report view's restart button
        // dispatches.
        Singleton<EventSystem>.GetSingleton().DispatchEvent(new EventObject(EventId.REPORT_CLICK_RESTART, null));
        Singleton<EventSystem>.GetSingleton().DispatchEvent(new EventObject(EventId.START_GAME_BUTTON_CLICK, null));
        // Both views close, so neither the dialog nor the guide stays on screen.
        Singleton<ViewModuleManager>.GetSingleton().CloseView(ViewNames.GuideConfirmViewModule);
        Singleton<ViewModuleManager>.GetSingleton().CloseView(ViewNames.GuideViewModule);
    }

    private void againLearnButtonHandler()
    {
        // Unlike the start handler, this one leaves the guide view open and does not call
        // saveGuide.
        Singleton<EventSystem>.GetSingleton().DispatchEvent(new EventObject(EventId.INIT_GAME, null));
        Singleton<ViewModuleManager>.GetSingleton().CloseView(ViewNames.GuideConfirmViewModule);
        GetGameDataModule().Guide_HandleNum = 0;
    }
    /// <summary>
    /// Each label is skipped while null, as it is before OnCreate. The texts come from
    /// LanguageManager by fixed id, and languageType is not read.
    /// </summary>
    public void OnLanguageChange(LanguageType languageType)
    {
        if (titleLabel != null)
        {
            titleLabel.text = LanguageManager.GetInfoByID(15);
        }
        if (startLabel != null)
        {
            startLabel.text = LanguageManager.GetInfoByID(17);
        }
        if (againLabel != null)
        {
            againLabel.text = LanguageManager.GetInfoByID(16);
        }
    }
}
