/*
 * Builds the in-game HUD from a prefab and keeps it in step with the game data module. On a
 * score-change event the score label shows Distance. On a level-change event the level labels are
 * rewritten and the tweeners found at creation are restarted from their beginning. Child objects
 * are looked up by name only in OnCreate, so OnCreate must run before OnOpen or HandleEvent.
 */
using UnityEngine;
using System.Collections.Generic;
class GamePlayViewModule :  EventObserver, Module, ViewModule
{
    private GameObject m_gameobject;
    private Dictionary<string, GameObject> m_gameobjectDic;
    private UILabel NowLv;
    private UILabel NowScore;
    private GameObject LvLabel1;
    private UILabel LvLabel2;
    /// <summary>
    /// Gathered once from the children at creation; the level-change branch replays each one.
    /// </summary>
    private UITweener[] tweeners;
    public GameObject OnCreate()
    {
        m_gameobject = GameObject.Instantiate(ResourcesManager.Load<GameObject>("Prefab/UI/gameplayUI"));
        this.m_gameobjectDic = ViewTools.collectAllGameObjects(m_gameobject);
        LvLabel1 = m_gameobjectDic["LvLabel1"];
        this.NowLv = m_gameobjectDic["NowLv"].GetComponent<UILabel>();
        this.NowScore = m_gameobjectDic["NowScore"].GetComponent<UILabel>();
        this.LvLabel2 = m_gameobjectDic["LvLabel2"].GetComponent<UILabel>();
        tweeners = m_gameobject.GetComponentsInChildren<UITweener>();
        // This is placeholder text until OnOpen writes the current level.
        this.NowLv.text = "Lv1";
        return m_gameobject;
    }


    GameDataModule GetGameDataModule()
    {
        return Singleton<DataModuleManager>.GetSingleton().GetDataModule<GameDataModule>(DataNames.GameDataModule);
    }
    public void OnOpen()
    {
        // NowLv gets the Lv prefix and LvLabel2 gets only the number; for Lev 3 they read Lv3 and
        // 3.
        NowLv.text = "Lv" + GetGameDataModule().Lev;
        LvLabel2.text = GetGameDataModule().Lev.ToString();

    }

   
    public void OnClose()
    {
    }


    public string GetName()
    {
        return ViewNames.GamePlayViewModule;
    }

    public void SubscribeEvents(EventSystem eventSystem)
    {

        eventSystem.SubscribeEvent(EventId.GAMEPLAY_SCORE_CHANGE, this);
        eventSystem.SubscribeEvent(EventId.GAMEPLAY_LV_CHANGE, this);
    }

    public void HandleEvent(EventObject eventObject)
    {
        switch (eventObject.m_eventId)
        {
            case EventId.GAMEPLAY_SCORE_CHANGE:
                NowScore.text = GetGameDataModule().Distance.ToString();
                break;
            case EventId.GAMEPLAY_LV_CHANGE:
                NowLv.text = "Lv" + GetGameDataModule().Lev;
                LvLabel2.text = GetGameDataModule().Lev.ToString();
                // LvLabel1 is switched on here, and nothing in this class switches it off.
                LvLabel1.SetActive(true);
                for (int i = 0; i < tweeners.Length; i++)
                {
                    tweeners[i].ResetToBeginning();
                    tweeners[i].PlayForward();
                }
                break;

        }
    }
}
