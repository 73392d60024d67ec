/*
 * Drives the player object along the tracks. When switched to PLAY, it takes the next track from
 * MapController, parents itself to that track and tweens along the track's local waypoints with
 * DOTween. When the tween completes, it checks whether the end of the track lines up in x with the
 * start of the next track, then either continues or dispatches GAME_OVER. MoveTrack shifts the
 * current track sideways and plays note effects and tones when the ends line up. In guide mode,
 * coroutines slow time and pause the tween to prompt a direction, and GuideContinueDotweenPlay
 * resumes it.
 */
using System.Collections.Generic;
using System.Collections;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
using UnityEngine;

public class PlayerController : MonoBehaviour {

    private DOTweenPath dotweenpath;
    private PlayerState m_playerState;

    //当前轨道
    public GameObject curTrackGameObject;

    private Collider sphereCollider;

    /// <summary>
    /// The active path tween, killed and replaced each time a new track is taken.
    /// </summary>
    TweenerCore<Vector3, Path, PathOptions> dotween;

    /// <summary>
    /// Waypoints of the current track in the track's own local space; the last entry is where the
    /// track ends.
    /// </summary>
    List<Vector3> curPointList;

    public PlayerState playerState
    {
        get { return m_playerState; }
    }

    // 结束点
    private Vector3 lastTrackEndPoint = Vector3.zero;

    void Awake()
    {
        // Requires a child named "shadow". Its renderer gets the base road material from the skin
        // pool.
        Dictionary<string, GameObject> allGameObjects = ViewTools.collectAllGameObjects(this.gameObject);
        allGameObjects["shadow"].GetComponent<Renderer>().material = Singleton<SkinManager>.GetSingleton().GetSkinPool.m_baseRoad;
        dotweenpath = gameObject.GetComponent< DOTweenPath>();
        sphereCollider = gameObject.GetComponent<Collider>();
        // The collider stays off until SwitchState(PLAY).
        sphereCollider.enabled = false;
    }

    //获取数据
    GameDataModule GetGameDataModule()
    {
        return Singleton<DataModuleManager>.GetSingleton()
                   .GetDataModule<GameDataModule>(DataNames.GameDataModule);
    }

    //获取Game状态Controller
    GameController GetGameController()
    {
        return Singleton<GameApp>.GetSingleton()
        .GetState<GameState>(StateNames.GameState)
        .GetGameController;
    }

    //死亡-射线监测
    private void RayCastNearestTrack()
    {
        RaycastHit hit;
        // Casts 0.5 units forward against layer 17 only (1<<17), the same layer used by the guide
        // raycasts and OnTriggerEnter. A miss kills this transform's tweens and ends the game.
        if (Physics.Raycast(transform.position, Vector3.forward, out hit, 0.5f, 1<<17))
        {
            Debug.Log(hit.collider.gameObject);
        }
        else
        {
            DOTween.Kill(this.transform);
            Singleton<EventSystem>.GetSingleton().DispatchEvent(new EventObject(EventId.GAME_OVER, null));
        }
    }

    public void SwitchState(PlayerState _playerstate){
        m_playerState = _playerstate;

        switch (_playerstate)
        {
            // PLAY enables the collider and takes the first track. DEATH only records the state.
            case PlayerState.PLAY:
                sphereCollider.enabled = true;
                OnTrack();
                break;
            case PlayerState.DEATH:
                break;
        }
    
    }

    //预测轨迹
    public void UpdateDotweenPath(TrackBehaviourScript trackscript)
    {
        // Stops the previous tween first. Parenting to the track makes DOLocalPath follow the
        // track when Move shifts it sideways.
        TweenExtensions.Kill(dotween);

        this.gameObject.transform.parent = trackscript.transform;


        curPointList = trackscript.GetPathPointList();
        lastTrackEndPoint = curPointList[curPointList.Count - 1];
        // Duration is the straight-line distance from the first to the last waypoint divided by
        // the wave speed; for example, 12 units at speed 6 takes 2 seconds. The path is linear,
        // full 3D, with resolution 10.
        dotween = transform.DOLocalPath(curPointList.ToArray(), trackscript.GetDurationTime(curPointList), PathType.Linear, PathMode.Full3D, 10, default(Color?));
        dotweenpath.orientType = OrientType.ToPath;
        // Orientation settings are copied from the DOTweenPath component on this object.
        dotween.SetLookAt(dotweenpath.lookAhead, dotweenpath.forwardDirection, dotweenpath.upDirection);
        dotween.SetEase(Ease.Linear);

        // completeHandler decides at the end whether the player continues onto the next track.
        dotween.OnComplete(completeHandler);
        transform.DOPlay();

        if (GetGameDataModule().IsGuide()){//新手引导专属处理逻辑
            // Two named coroutines start here. One pauses the tween after 0.4 s to prompt a
            // direction; the other sets timeScale to 0.4 after 0.3 s. GuideContinueDotweenPlay
            // plays the tween again and restores timeScale to 1.
            CoroutineManager.CreateCoroutine(CoroutineManagerType.GUIDE_PROMPT, GuidePausePrompt(trackscript.GetPathPointList()));
            CoroutineManager.CreateCoroutine(CoroutineManagerType.UPDATE_TIME_SCALE, IEnumeratorTimeScale());
        }
    }

    //游戏减速
    IEnumerator IEnumeratorTimeScale()
    {
        yield return new WaitForSeconds(0.3f);
        Time.timeScale = 0.4f;
    }

    //新手引导专属逻辑
    IEnumerator GuidePausePrompt(List<Vector3> pathList){
        yield return new WaitForSeconds(0.4f);
        CoroutineManager.DestroyCoroutine(CoroutineManagerType.GUIDE_PROMPT);
        TweenExtensions.Pause(dotween);
        // Probes 1 unit left and right of the current track, the same step
        // TrackBehaviourScript.Move uses.
        Vector3 leftPosition = new Vector3(curTrackGameObject.transform.position.x - 1, curTrackGameObject.transform.position.y, curTrackGameObject.transform.position.z);
        Vector3 rightPosition = new Vector3(curTrackGameObject.transform.position.x + 1, curTrackGameObject.transform.position.y, curTrackGameObject.transform.position.z);
        RaycastHit _leftHit;
        bool leftIsRaycase = Physics.Raycast(leftPosition, Vector3.forward, out _leftHit, 50, 1 << 17);
        RaycastHit _rightHit;
        bool rightIsRaycase = Physics.Raycast(rightPosition, Vector3.forward, out _rightHit, 50, 1 << 17);
        // Prompts the side whose forward ray hits a layer 17 object. If both hit, the nearer hit
        // (smaller z) wins, and ties go right. If neither hits, nothing is dispatched and the
        // tween stays paused.
        if (leftIsRaycase && !rightIsRaycase) {
            Singleton<EventSystem>.GetSingleton().DispatchEvent(new EventObject(EventId.GUIDE_PROMPT, DirectionType.LEFT));
        }

        if (!leftIsRaycase && rightIsRaycase)
        {
            Singleton<EventSystem>.GetSingleton().DispatchEvent(new EventObject(EventId.GUIDE_PROMPT, DirectionType.RIGHT));
        }

        if (leftIsRaycase && rightIsRaycase)
        {
            if (_leftHit.point.z < _rightHit.point.z)
            {
                Singleton<EventSystem>.GetSingleton().DispatchEvent(new EventObject(EventId.GUIDE_PROMPT, DirectionType.LEFT));
            }
            else {
                Singleton<EventSystem>.GetSingleton().DispatchEvent(new EventObject(EventId.GUIDE_PROMPT, DirectionType.RIGHT));
            }
        }
    }

    public void GuideContinueDotweenPlay(){
        TweenExtensions.Play(dotween);
        Time.timeScale = 1;
    }


    private void completeHandler()
    {
        // Example: a track at local x 2 whose last waypoint has x -1 ends at 1. A next track
        // starting at x 1.3 differs by 0.3, which is within 0.5, so the player continues; a
        // difference above 0.5 ends the game.
        float endX = curTrackGameObject.transform.localPosition.x + curPointList[curPointList.Count - 1].x;
        float nextFirstX = GetGameController().m_mapController.GetNextTrackFirstPoint().x;
        //轨道不匹配的时候结束游戏
        float abs = Mathf.Abs(endX - nextFirstX);
        if (abs > 0.5f)
        {
            //结束
            iTween.Stop();
            // 死亡
            TweenExtensions.Kill(dotween);
            Singleton<EventSystem>.GetSingleton().DispatchEvent(new EventObject(EventId.GAME_OVER, null));
        }
        else
        {
            if (GetGameDataModule().IsGuide())
            {
                Singleton<EventSystem>.GetSingleton().DispatchEvent(new EventObject(EventId.GUIDE_PROMPT_EVENT, null));
            }
            //继续在轨道徘徊
            OnTrack();
        }
    }

    // 变轨失败或者死亡
    void OnTriggerEnter(Collider collider)
    {
        if (m_playerState == PlayerState.PLAY
            && collider.gameObject != null
            && collider.gameObject.layer == 17
            && curTrackGameObject != collider.gameObject
            && collider.gameObject.GetComponent<TrackBehaviourScript>() == null
            )
        {
            if (curTrackGameObject != null)
            {
                if(collider.transform.position.z > curTrackGameObject.transform.position.z){
                }
            }
            
            if (curTrackGameObject==null)
            {
            }
        }
    }

    //上轨道
    TrackBehaviourScript OnTrack()
    {
        // Advances the map cursor, so each call consumes one track.
        GameObject sonObject = GetGameController().m_mapController.GetTrackByIndex();
        Roads _roads = new Roads();
        _roads.m_lastRoad = curTrackGameObject;
        _roads.m_currentRoad = sonObject;
        // CHANGE_MATERIAL carries the previous track (null on the first call) and the new one.
        Singleton<EventSystem>.GetSingleton().DispatchEvent(new EventObject(EventId.CHANGE_MATERIAL, _roads));
        curTrackGameObject = sonObject;
        // Adding the component runs its Awake, which reads the wave from the enclosing group. That
        // must happen before UpdateDotweenPath, which needs the wave speed and the waypoints.
        TrackBehaviourScript temp = curTrackGameObject.AddComponent<TrackBehaviourScript>();
        UpdateDotweenPath(temp);

        //重置当前的level
        if (temp.TrackData.Level > GetGameDataModule().Lev)
        {
            GetGameDataModule().Lev = temp.TrackData.Level;
        }
        return temp;
    }

    //轨道移动
    public void MoveTrack(DirectionType directionType)
    {
        if (curTrackGameObject != null)
        {
            curTrackGameObject.GetComponent<TrackBehaviourScript>().Move(directionType);

            //预留轨道跳动距离Index
            float endX = curTrackGameObject.transform.localPosition.x + curPointList[curPointList.Count - 1].x;
            float nextFirstX = GetGameController().m_mapController.GetNextTrackFirstPoint().x;
            float abs = Mathf.Abs(endX - nextFirstX);
            if (abs < 0.5f)
            {
                //创建
                string audioString = Random.Range(0, 2) == 0 ? "Effect_yinfu1" : "Effect_yinfu";
                GameObject _effect = Utils.CreateGameObject("Prefab/Effect/" + audioString, curTrackGameObject, lastTrackEndPoint);
                Color phantomColor = Singleton<SkinManager>.GetSingleton().GetPhantomColor();
                ParticleSystem[] _particles = _effect.GetComponentsInChildren<ParticleSystem>();
                for (int i = 0; i < _particles.Length; i++)
                {
                    _particles[i].startColor = phantomColor;
                }

                //发出音符音效
                List<string> Tones = Singleton<DataModuleManager>.GetSingleton().
                    GetDataModule<SongDataModule>(DataNames.SONG).GetCurrentTonePath();
                // Plays every tone path for the current note, then resets the current tone.
                for (int i = 0; i < Tones.Count; i++)
                {
                    AudioPlayer.Builder().PlayAudio(Tones[i], 1f);
                }
                Singleton<DataModuleManager>.GetSingleton().
                    GetDataModule<SongDataModule>(DataNames.SONG).RestCurrentTone();
            }
        }
    }

    //死亡
    public void GameOver()
    {
        // Spawns the death effect at the current world position before the object is deactivated.
        Utils.CreateGameObject("Prefab/Effect/Effect_Dead",this.gameObject.transform.position);
        SwitchState(PlayerState.DEATH);
        DOTween.Kill(this.transform);
        gameObject.SetActive(false);
    }

    //销毁
    public void DestroyLocal()
    {
        GameObject.Destroy(gameObject);
    }
}
