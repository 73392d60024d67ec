/*
 * Acts as the game-level state. On entering, it builds a GameController, sets the global volume
 * from the audio setting, picks the controller's first sub-state by whether the guide is still
 * pending, loads a fixed set of prefabs and sounds, and then subscribes to eleven event ids. Once
 * subscribed, each event it receives is handed unchanged to the controller, so the controller does
 * the gameplay work and this class only links the event bus to it. OnExit removes the same eleven
 * subscriptions, so SubscribeEvent and UnSubscribeEvent must list the same ids.
 */
using UnityEngine;

public class GameState:State,EventObserver
{

    /// <summary>
    /// Built in OnEnter and null until then, which is why HandleEvent checks it before forwarding.
    /// </summary>
    private GameController m_gameController;
   
    /// <summary>
    /// Returns the controller built by the latest OnEnter, or null if OnEnter has not run yet.
    /// </summary>
    public GameController GetGameController
    {
        get
        {
            return m_gameController;
        }
    }

	public GameState()
    {
	
    }

    /// <summary>
    /// Looks the module up through the shared DataModuleManager on every call instead of caching
    /// it.
    /// </summary>
    public GameDataModule GetGameDataModule()
    {
        return Singleton<DataModuleManager>.GetSingleton().GetDataModule<GameDataModule>(DataNames.GameDataModule);
    }


    public AudioDataModule GetAudioDataModule()
    {
        return Singleton<DataModuleManager>.GetSingleton().GetDataModule<AudioDataModule>(DataNames.AUDIO);
    }
   


	/// <summary>
	/// Subscription is the last step, so events only arrive once the controller exists and its
	/// first sub-state has been set.
	/// </summary>
	public override void OnEnter ()
	{
        m_gameController = GameController.Builder();

        // Volume is all or nothing: 1 when the audio flag is on, 0 when it is off.
        AudioListener.volume = GetAudioDataModule().IsAudioOpen ? 1 : 0;
        // The controller starts in GUIDE_INIT while the guide is pending and in INIT otherwise;
        // this choice is made once per entry.
        if (GetGameDataModule().IsGuide())
        {
            m_gameController.SwitchState(EGameState.GUIDE_INIT);
        }
        else
        {
            m_gameController.SwitchState(EGameState.INIT);
        }

        ResourcesManager.Load<GameObject>("Prefab/other/LastDeathLineCube");
        ResourcesManager.Load<GameObject>("Prefab/other/BestScoreLineCube");

        // Loads two prefabs per entry of TrackEffectList: for an entry X it loads Effect_X_R and
        // then Effect_X_L. An empty list loads none, and the list is fetched again on every
        // access.
        for (int i = 0; i < GetGameDataModule().TrackEffectList.Count; i++)
        {
            ResourcesManager.Load<GameObject>("Prefab/Effect/Effect_" + GetGameDataModule().TrackEffectList[i] + "_R");
            ResourcesManager.Load<GameObject>("Prefab/Effect/Effect_" + GetGameDataModule().TrackEffectList[i] + "_L");
        }

        // The track-point groups are loaded by fixed path, numbered 1 through 11; the returned
        // objects are not kept here.
        ResourcesManager.Load<GameObject>("Prefab/map/TrackGroups/TrackPoints1");
        ResourcesManager.Load<GameObject>("Prefab/map/TrackGroups/TrackPoints2");
        ResourcesManager.Load<GameObject>("Prefab/map/TrackGroups/TrackPoints3");
        ResourcesManager.Load<GameObject>("Prefab/map/TrackGroups/TrackPoints4");
        ResourcesManager.Load<GameObject>("Prefab/map/TrackGroups/TrackPoints5");
        ResourcesManager.Load<GameObject>("Prefab/map/TrackGroups/TrackPoints6");
        ResourcesManager.Load<GameObject>("Prefab/map/TrackGroups/TrackPoints7");
        ResourcesManager.Load<GameObject>("Prefab/map/TrackGroups/TrackPoints8");
        ResourcesManager.Load<GameObject>("Prefab/map/TrackGroups/TrackPoints9");
        ResourcesManager.Load<GameObject>("Prefab/map/TrackGroups/TrackPoints10");
        ResourcesManager.Load<GameObject>("Prefab/map/TrackGroups/TrackPoints11");
        ResourcesManager.Load<GameObject>("Prefab/Effect/Effect_yinfu");
        ResourcesManager.Load<GameObject>("Prefab/Effect/Effect_yinfu1");

        // The bounds run from 1 to 40 inclusive, so this loads duijie1 through duijie40, which is
        // forty clips.
        for (int i = 1; i < 41; i++)
        {
            ResourcesManager.Load<GameObject>("Pack/Music/duijie" +i);
        }


          
        SubscribeEvent();
	}

   

    /// <summary>
    /// Only the event link is removed; m_gameController keeps the controller built in OnEnter.
    /// </summary>
    public override void OnExit()
    {
        UnSubscribeEvent();
    }


    public override string GetName()
    {
        return StateNames.GameState;
    }

    /// <summary>
    /// Any id added here needs a matching line in UnSubscribeEvent, or this state keeps receiving
    /// that event after OnExit.
    /// </summary>
    private void SubscribeEvent()
    {
        Singleton<EventSystem>.GetSingleton().SubscribeEvent(EventId.GAME_ONCLICK, this);
        Singleton<EventSystem>.GetSingleton().SubscribeEvent(EventId.GUIDE_TO_CONFIRM, this);
        Singleton<EventSystem>.GetSingleton().SubscribeEvent(EventId.START_GAME_BUTTON_CLICK, this);
        Singleton<EventSystem>.GetSingleton().SubscribeEvent(EventId.GAME_START_TO_GAME, this);
        Singleton<EventSystem>.GetSingleton().SubscribeEvent(EventId.REPORT_CLICK_RESTART, this);
        Singleton<EventSystem>.GetSingleton().SubscribeEvent(EventId.GAMEPLAY_LV_CHANGE,this);
        Singleton<EventSystem>.GetSingleton().SubscribeEvent(EventId.GUIDE_SUCCESS_CONNECT, this);
        Singleton<EventSystem>.GetSingleton().SubscribeEvent(EventId.RESET_GAME_START_DIRECTION, this);
        Singleton<EventSystem>.GetSingleton().SubscribeEvent(EventId.GUIDE_NEXT_TO_PLAUER, this);
        Singleton<EventSystem>.GetSingleton().SubscribeEvent(EventId.GUIDE_FAIL_CONNECT, this);
        Singleton<EventSystem>.GetSingleton().SubscribeEvent(EventId.INIT_GAME, this);

    }

    private void UnSubscribeEvent()
    {
        Singleton<EventSystem>.GetSingleton().UnSubscribeEvent(EventId.GAME_ONCLICK, this);
        Singleton<EventSystem>.GetSingleton().UnSubscribeEvent(EventId.GUIDE_TO_CONFIRM, this);
        Singleton<EventSystem>.GetSingleton().UnSubscribeEvent(EventId.START_GAME_BUTTON_CLICK, this);
        Singleton<EventSystem>.GetSingleton().UnSubscribeEvent(EventId.GAME_START_TO_GAME, this);
        Singleton<EventSystem>.GetSingleton().UnSubscribeEvent(EventId.REPORT_CLICK_RESTART, this);
        Singleton<EventSystem>.GetSingleton().UnSubscribeEvent(EventId.GAMEPLAY_LV_CHANGE, this);
        Singleton<EventSystem>.GetSingleton().UnSubscribeEvent(EventId.GUIDE_SUCCESS_CONNECT, this);
        Singleton<EventSystem>.GetSingleton().UnSubscribeEvent(EventId.RESET_GAME_START_DIRECTION, this);
        Singleton<EventSystem>.GetSingleton().UnSubscribeEvent(EventId.GUIDE_NEXT_TO_PLAUER, this);
        Singleton<EventSystem>.GetSingleton().UnSubscribeEvent(EventId.GUIDE_FAIL_CONNECT, this);
        Singleton<EventSystem>.GetSingleton().UnSubscribeEvent(EventId.INIT_GAME, this);
    }



    /// <summary>
    /// The null check covers events delivered before the first OnEnter has built the controller.
    /// </summary>
    public void HandleEvent(EventObject eventObject)
    {
        if (m_gameController != null)
        {
            m_gameController.HandleEvent(eventObject);
        }
        
    }
}
