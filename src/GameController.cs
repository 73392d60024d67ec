/*
 * A single GameController object, made by Builder and kept across scene loads, moves between
 * EGameState values. SwitchState stores the new state first, then rebuilds the map, opens or
 * closes views and starts or stops the ball. Touches read in Update come back through the event
 * system as GAME_ONCLICK and become track moves. During play, each frame turns the ball's z
 * position into the distance and moves a track group forward once the ball passes a group
 * boundary. GameDataModule and the views are looked up through the singletons on every call, so
 * they must be registered before the first state change.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Runs the game's states: lays the map and the ball, starts and ends a run or the tutorial, and turns touches into track
/// moves. GameState hands it the events it subscribes; it subscribes those the ball and the data raise itself.
/// </summary>
public class GameController : MonoBehaviour, EventObserver
{
    /// <summary>
    /// A plain object built by the field initializer, not a component; it lays out and recycles the
    /// track groups under m_mapRoot.
    /// </summary>
    public MapController m_mapController = new MapController();
    private PlayerController m_playerController;
    private GameObject m_mapRoot;
    private GameObject m_lastDeathLine;
    private GameObject m_bestScoreLine;
    private EGameState m_gameState;
    //球已进入的轨道组数
    private int m_groupNum;

    /// <summary>
    /// The one instance Builder hands out.
    /// </summary>
    private static GameController m_gameController = null;

    public EGameState GameState
    {
        get { return m_gameState; }
    }

    /// <summary>
    /// The first call creates the object, which runs Awake and its subscriptions at once; later
    /// calls return the same instance.
    /// </summary>
    public static GameController Builder()
    {
        if (m_gameController == null)
        {
            m_gameController = new GameObject("GameController").AddComponent<GameController>();
            DontDestroyOnLoad(m_gameController.gameObject);
        }
        return m_gameController;
    }

    void Awake()
    {
        EventSystem eventSystem = Singleton<EventSystem>.GetSingleton();
        eventSystem.SubscribeEvent(EventId.GAME_OVER, this);
        eventSystem.SubscribeEvent(EventId.GET_DISTANCE, this);
        eventSystem.SubscribeEvent(EventId.GET_LEV, this);
        eventSystem.SubscribeEvent(EventId.GUIDE_PROMPT, this);
        eventSystem.SubscribeEvent(EventId.GUIDE_PROMPT_EVENT, this);
    }

    GameDataModule GetGameDataModule()
    {
        return Singleton<DataModuleManager>.GetSingleton().GetDataModule<GameDataModule>(DataNames.GameDataModule);
    }

    /// <summary>
    /// The state is stored before anything else runs, so events dispatched from here already see
    /// it. GUIDE_RESTART calls itself again with GUIDE_GAME, so the stored state ends as
    /// GUIDE_GAME. RESTART only rebuilds the map, so taps are ignored until another state change.
    /// </summary>
    public void SwitchState(EGameState gameState)
    {
        m_gameState = gameState;
        ViewModuleManager viewModuleManager = Singleton<ViewModuleManager>.GetSingleton();
        switch (gameState)
        {
            case EGameState.INIT:
            case EGameState.GUIDE_INIT:
                InitMap();
                viewModuleManager.OpenView(ViewNames.MainViewModule);
                break;
            case EGameState.RESTART:
                InitMap();
                break;
            case EGameState.GUIDE_RESTART:
                InitMap();
                SwitchState(EGameState.GUIDE_GAME);
                break;
            case EGameState.GUIDE_GAME:
                viewModuleManager.OpenView(ViewNames.GuideViewModule);
                m_playerController.SwitchState(PlayerState.PLAY);
                break;
            case EGameState.GAME:
                viewModuleManager.OpenView(ViewNames.GamePlayViewModule);
                Singleton<EventSystem>.GetSingleton().DispatchEvent(new EventObject(EventId.GAMEPLAY_SCORE_CHANGE));
                GetGameDataModule().SetPlayTimes();
                m_playerController.SwitchState(PlayerState.PLAY);
                UmengUtils.m_builder.SendMessageByID(GAEventType.PLAYSTART);
                break;
            case EGameState.OVER:
                // The distance is read once more before the ball stops, so the report and the sent
                // score use its final position.
                UpdateDistance();
                m_playerController.GameOver();
                viewModuleManager.CloseView(ViewNames.GamePlayViewModule);
                viewModuleManager.OpenView(ViewNames.ReportViewModule);
                UmengUtils.m_builder.SendMessageByID(GAEventType.PLAYFINISH);
                UmengUtils.m_builder.SendMessageByID(GAEventType.SCORE, GetGameDataModule().Distance.ToString());
                break;
        }
    }

    //清空地图和本局数据, 重新铺地图, 放球和标线
    private void InitMap()
    {
        // A run that ended while a guide prompt or time-scale coroutine was active starts the new
        // map with both stopped and time at normal speed.
        CoroutineManager.DestroyCoroutine(CoroutineManagerType.GUIDE_PROMPT);
        CoroutineManager.DestroyCoroutine(CoroutineManagerType.UPDATE_TIME_SCALE);
        Time.timeScale = 1;
        if (m_playerController != null)
        {
            // Tweens on the old ball are killed before the ball is removed, so none keep driving
            // its transform.
            DOTween.Kill(m_playerController.transform);
            m_playerController.DestroyLocal();
        }
        m_mapController.clearMap();
        GameDataModule gameDataModule = GetGameDataModule();
        // The distance and group count both go back to zero, so the group check in Update starts
        // again at the first group.
        gameDataModule.Distance = 0;
        gameDataModule.clear();
        gameDataModule.clearCurGroupId();
        m_groupNum = 0;

        if (m_mapRoot == null)
        {
            m_mapRoot = new GameObject("Map");
        }
        m_mapController.initMap(m_mapRoot);
        // The ball starts at the map root's position plus the first point of the next track.
        Vector3 startPoint = m_mapRoot.transform.position + m_mapController.GetNextTrackFirstPoint();
        m_playerController = Utils.CreateGameObject("Prefab/map/Role/player01", startPoint).GetComponent<PlayerController>();

        // Both markers are rebuilt on every map init. The last-run marker uses the last distance
        // and the best marker uses the history distance.
        m_lastDeathLine = PlaceLine(m_lastDeathLine, "Prefab/other/LastDeathLineCube", gameDataModule.GetLastDistance());
        m_bestScoreLine = PlaceLine(m_bestScoreLine, "Prefab/other/BestScoreLineCube", gameDataModule.getHistoryDistance());
    }

    //距离大于0时在该处放标线
    private GameObject PlaceLine(GameObject line, string path, int distance)
    {
        // The old marker is destroyed even when the new distance gives no marker.
        if (line != null)
        {
            Destroy(line);
        }
        // The marker sits at z = distance on the centre line. A distance of zero or less, as on a
        // first run, leaves no marker and stores null.
        return distance > 0 ? Utils.CreateGameObject(path, new Vector3(0, 0, distance)) : null;
    }

    //距离为球的世界z坐标的整数部分
    private void UpdateDistance()
    {
        // The cast truncates toward zero, so z 12.9 gives 12 and z -0.5 gives 0.
        int distance = (int)m_playerController.transform.position.z;
        if (distance != GetGameDataModule().Distance)
        {
            GetGameDataModule().Distance = distance;
        }
    }

    void Update()
    {
        // Taps count only in GAME. A press left of half the width is LEFT; a press exactly at half
        // or further right is RIGHT.
        if (m_gameState == EGameState.GAME && Input.GetMouseButtonDown(0))
        {
            DirectionType directionType = Input.mousePosition.x < Screen.width / 2 ? DirectionType.LEFT : DirectionType.RIGHT;
            Singleton<EventSystem>.GetSingleton().DispatchEvent(new EventObject(EventId.GAME_ONCLICK, directionType));
        }

        if (m_playerController != null && m_playerController.playerState == PlayerState.PLAY)
        {
            UpdateDistance();
            //球进入下一个轨道组时, 把身后的轨道组移到前面
            if (GetGameDataModule().Distance / MapController.m_everyTrackGroupLength > m_groupNum)
            {
                m_groupNum++;
                m_mapController.RunMap();
            }
        }
    }

    /// <summary>
    /// Handles the ids subscribed in Awake and any others the game state subscribes on its behalf.
    /// </summary>
    public void HandleEvent(EventObject eventObject)
    {
        EventSystem eventSystem = Singleton<EventSystem>.GetSingleton();
        switch (eventObject.m_eventId)
        {
            case EventId.START_GAME_BUTTON_CLICK:
                SwitchState(EGameState.GAME);
                break;
            case EventId.REPORT_CLICK_RESTART:
                SwitchState(EGameState.RESTART);
                break;
            case EventId.RESET_GAME_START_DIRECTION:
                SwitchState(EGameState.GUIDE_GAME);
                break;
            case EventId.INIT_GAME:
                SwitchState(EGameState.GUIDE_RESTART);
                break;
            case EventId.GAME_ONCLICK:
                // Moves are accepted in GAME and GUIDE_GAME. Update dispatches taps only in GAME,
                // so guide moves come from other senders.
                if (m_gameState == EGameState.GAME || m_gameState == EGameState.GUIDE_GAME)
                {
                    m_playerController.MoveTrack((DirectionType)eventObject.m_eventObject);
                }
                break;
            case EventId.GUIDE_NEXT_TO_PLAUER:
                m_playerController.GuideContinueDotweenPlay();
                break;
            case EventId.GUIDE_PROMPT:
                // Turns the prompted direction into 1 for LEFT or 2 otherwise and passes it on as
                // GUIDE_CONFIRM.
                eventSystem.DispatchEvent(new EventObject(EventId.GUIDE_CONFIRM, (DirectionType)eventObject.m_eventObject == DirectionType.LEFT ? 1 : 2));
                break;
            case EventId.GUIDE_PROMPT_EVENT:
                eventSystem.DispatchEvent(new EventObject(EventId.GUIDE_SUCCESS));
                break;
            case EventId.GAME_OVER:
                //一局只结束一次; 引导中失败则重来引导
                if (m_gameState == EGameState.GAME)
                {
                    SwitchState(EGameState.OVER);
                }
                else if (m_gameState == EGameState.GUIDE_GAME)
                {
                    SwitchState(EGameState.GUIDE_RESTART);
                }
                break;
            case EventId.GET_DISTANCE:
                // Score and level changes are forwarded only while a run is in GAME, so the play
                // view is not told of them during the guide or after the end.
                if (m_gameState == EGameState.GAME)
                {
                    eventSystem.DispatchEvent(new EventObject(EventId.GAMEPLAY_SCORE_CHANGE));
                }
                break;
            case EventId.GET_LEV:
                if (m_gameState == EGameState.GAME)
                {
                    eventSystem.DispatchEvent(new EventObject(EventId.GAMEPLAY_LV_CHANGE));
                }
                break;
        }
    }
}
