/*
 * Drives the guide overlay's left and right tap buttons. A GUIDE_CONFIRM event carries 1 or 2 and
 * shows the prompt label with matching text, plus the left or right button. Pressing that button
 * counts the press in Guide_HandleNum and hides the button. Through the third press it steps the
 * guide with a matching GAME_ONCLICK; after that it dispatches GUIDE_TO_CONFIRM. GUIDE_SUCCESS
 * hides the prompt and fades in the success label, and a language event rewrites the success text.
 */
using UnityEngine;
using System.Collections.Generic;
class GuideViewModule : EventObserver, Module, ViewModule, ILanguage
{
    private GameObject m_gameobject;
    private Dictionary<string, GameObject> m_gameobjectDic;
    private GameObject LeftBotton;
    private GameObject RightButton;
    private GameObject ConnectLabel;
    private GameObject SuccessLabel;

    LanguageDataModule GetLanguageDataModule
    {
        get
        {
            return Singleton<DataModuleManager>.GetSingleton().GetDataModule<LanguageDataModule>(DataNames.LANGUAGE);
        }
    }

    public GameObject OnCreate()
    {
        m_gameobject = GameObject.Instantiate(ResourcesManager.Load<GameObject>("Prefab/UI/techUI"));
        this.m_gameobjectDic = ViewTools.collectAllGameObjects(m_gameobject);
        this.LeftBotton = m_gameobjectDic["LeftBotton"];
        this.RightButton = m_gameobjectDic["RightButton"];
        this.ConnectLabel = m_gameobjectDic["ConnectLabel"];
        this.SuccessLabel = m_gameobjectDic["SuccessLabel"];
        // Handlers are assigned rather than added, so each button has a single click handler from
        // this class.
        UIEventListener.Get(this.LeftBotton).onClick = LeftBottonHandler;
        UIEventListener.Get(this.RightButton).onClick = RightButtonHandler;
        return m_gameobject;
    }




    GameDataModule GetGameDataModule()
    {
        return Singleton<DataModuleManager>.GetSingleton().GetDataModule<GameDataModule>(DataNames.GameDataModule);
    }

    public void OnOpen()
    {
        // Each open starts with both buttons and the prompt hidden; they reappear only through
        // GUIDE_CONFIRM.
        LeftBotton.SetActive(false);
        RightButton.SetActive(false);
        ConnectLabel.SetActive(false);
        OnLanguageChange(GetLanguageDataModule.CurrentLanguage);
    }

    public void OnClose()
    {

    }


    public string GetName()
    {
        return ViewNames.GuideViewModule;
    }


    public void SubscribeEvents(EventSystem eventSystem)
    {

        eventSystem.SubscribeEvent(EventId.GUIDE_CONFIRM, this);
        eventSystem.SubscribeEvent(EventId.LanguageType,this);
        eventSystem.SubscribeEvent(EventId.GUIDE_SUCCESS,this);
    }


    public void HandleEvent(EventObject eventObject)
    {
        // Events are dropped until OnCreate has found the child objects.
        if (m_gameobject == null)
        {
            return;
        }
        switch (eventObject.m_eventId)
        {
            case EventId.GUIDE_CONFIRM:
                this.ConnectLabel.SetActive(true);
                // The payload is unboxed as int, so it must be a boxed int. A value of 1 shows the
                // left button and 2 shows the right. Any other value shows the prompt with its
                // text unchanged and no button.
                if ((int)eventObject.m_eventObject == 1)
                {
                    if (ConnectLabel != null)
                    {
                        this.ConnectLabel.GetComponent<UILabel>().text = LanguageManager.GetInfoByID(13);
                    }               
                    this.LeftBotton.SetActive(true);
                }
                if ((int)eventObject.m_eventObject == 2)
                {
                    if (ConnectLabel != null)
                    {
                        this.ConnectLabel.GetComponent<UILabel>().text = LanguageManager.GetInfoByID(19);
                    }
                 
                    this.RightButton.SetActive(true);
                }
                break;


            case EventId.LanguageType:
                // The payload is a boxed int, converted to LanguageType.
                var languageType = (LanguageType)((int)eventObject.m_eventObject);
                OnLanguageChange(languageType);
                break;
            case EventId.GUIDE_SUCCESS:

                ShowSuccessLabel();

                break;
        }
    }
    private void LeftBottonHandler(GameObject obj)
    {
        // The counter is raised first and then compared. Presses 1, 2 and 3 step the guide, and
        // the fourth dispatches GUIDE_TO_CONFIRM instead. GuideConfirmViewModule sets it back to
        // 0.
        GetGameDataModule().Guide_HandleNum++;
        if (GetGameDataModule().Guide_HandleNum <= 3)
        {
            // On each step, GUIDE_NEXT_TO_PLAUER is dispatched before the click event.
            Singleton<EventSystem>.GetSingleton().DispatchEvent(new EventObject(EventId.GUIDE_NEXT_TO_PLAUER, null));
            Singleton<EventSystem>.GetSingleton().DispatchEvent(new EventObject(EventId.GAME_ONCLICK, DirectionType.LEFT));
        }
        else
        {
            Singleton<EventSystem>.GetSingleton().DispatchEvent(new EventObject(EventId.GUIDE_TO_CONFIRM, null));
        }
        // The button hides after every press, whatever the count; only the next GUIDE_CONFIRM
        // shows a button again.
        this.LeftBotton.SetActive(false);

    }

    private void RightButtonHandler(GameObject obj)
    {
        GetGameDataModule().Guide_HandleNum++;
        if (GetGameDataModule().Guide_HandleNum <= 3)
        {
            Singleton<EventSystem>.GetSingleton().DispatchEvent(new EventObject(EventId.GUIDE_NEXT_TO_PLAUER, null));
            Singleton<EventSystem>.GetSingleton().DispatchEvent(new EventObject(EventId.GAME_ONCLICK, DirectionType.RIGHT));
        }
        else
        {
            Singleton<EventSystem>.GetSingleton().DispatchEvent(new EventObject(EventId.GUIDE_TO_CONFIRM, false));
        }
        this.RightButton.SetActive(false);
    }
    public void OnLanguageChange(LanguageType languageType)
    {
        if (SuccessLabel != null)
        {
            this.SuccessLabel.GetComponent<UILabel>().text = LanguageManager.GetInfoByID(14);
        }

    }

    /// <summary>
    /// Resets the alpha tween before playing it, so each success replays the fade from the start.
    /// SuccessLabel must carry a TweenAlpha component.
    /// </summary>
    void ShowSuccessLabel()
    {
        ConnectLabel.SetActive(false);
        SuccessLabel.SetActive(true);
        TweenAlpha tween = SuccessLabel.GetComponent<TweenAlpha>();
        tween.ResetToBeginning();
        tween.PlayForward();
    }
}
