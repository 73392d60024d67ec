/*
 * Attached to a track object when the player reaches it. Awake takes the wave data from the
 * enclosing TrackGroupBehaviourScript, finds the "min" and "max" marker children, adds a
 * gravity-free Rigidbody and makes any MeshCollider a convex trigger. PlayerController uses
 * GetPathPointList and GetDurationTime to build its tween, and calls Move to shift the track one
 * unit sideways within the screen bounds held in GameDataModule, with a tag-specific effect on
 * each move. Touching a layer 20 collider dispatches GAME_OVER.
 */
using System.Collections.Generic;
using LocalModels.Bean;
using DG.Tweening;
using UnityEngine;

public class TrackBehaviourScript : MonoBehaviour {

    private DOTweenPath m_trackDoTweenPath;
    //轨道数据对象
    private Tracklink_wave m_trackData;
    private Rigidbody m_rigidbody;
    //每个轨道固定最小点
    Transform m_minObj;
    Transform m_maxObj;


    public DOTweenPath TrackDoTweenPath
    {
        get { return m_trackDoTweenPath; }
        set { m_trackDoTweenPath = value; }
    }

    public Tracklink_wave TrackData
    {
        get { return m_trackData; }
        set { m_trackData = value; }
    }

    void Awake()
    {
        TrackDoTweenPath = gameObject.GetComponent<DOTweenPath>();
        // Relies on the hierarchy group > Tracks > TrackN > track, since GetTrackByIndex returns
        // TrackN's first child, so parent.parent.parent is the group.
        TrackData = gameObject.transform.parent.parent.parent.GetComponent<TrackGroupBehaviourScript>().TrackData;

        for (int i = 0; i < transform.childCount; i++)
        {
            Transform _temp = transform.GetChild(i);
            // If several children share a name, the last one wins. A missing marker stays null,
            // and Move needs both.
            if(_temp.name == "max"){
                m_maxObj = _temp;
            }

            if (transform.GetChild(i).name == "min")
            {
                m_minObj = _temp;
            }
        }

        // Unity sends trigger messages only when at least one of the two colliders has a
        // Rigidbody. Gravity is off so the track does not fall.
        m_rigidbody = gameObject.AddComponent<Rigidbody>();
        m_rigidbody.useGravity = false;

        if (gameObject.GetComponent<MeshCollider>() != null)
        {
            //convex 必须设置为true，不然没法碰撞检测
            gameObject.GetComponent<MeshCollider>().convex = true;
            gameObject.GetComponent<MeshCollider>().isTrigger = true;
        }
       
    }

    void OnDestroy()
    {
        //kill DoTween Tweener
        if (TrackDoTweenPath != null)
        {
            // Kills tweens on this transform and on the path component when the track is
            // destroyed.
            DOTween.Kill(this.transform);
            TrackDoTweenPath.DOKill();
        }
    }

    //获取运动时间
    public float GetDurationTime(List<Vector3> curPointList)
    {
        // Uses only the first and last points, not the length along the path. Example: (0,0,0) to
        // (0,0,10) at speed 5 gives 2 seconds.
        return Vector3.Distance(curPointList[0], curPointList[curPointList.Count - 1]) / TrackData.speed;
    }


    public List<Vector3> GetPathPointList()
    {
        // Subtracts the track's localPosition from each waypoint component-wise, with no rotation
        // or scale. Example: (3,0,20) with local position (2,0,12) becomes (1,0,8).
        return WorldToLocalPath(TrackDoTweenPath.wps, transform.localPosition);
    }
        
    public AxisConstraint GetLocalRotation()
    {
        return TrackDoTweenPath.lockRotation;
    }

    private List<Vector3> WorldToLocalPath(List<Vector3> wps,Vector3 parentPs)
    {
        List<Vector3> cloneVector3List = new List<Vector3>();
        foreach (Vector3 vector in wps)
        {
            Vector3 cloneVectorPath = new Vector3(vector.x - parentPs.x, vector.y - parentPs.y, vector.z - parentPs.z);
            cloneVector3List.Add(cloneVectorPath);
        }
        return cloneVector3List;
    }

    //轨道移动
    public void Move(DirectionType directionType)
    {
        if (directionType == DirectionType.LEFT)
        {
            // Moves left only if the min marker stays strictly right of the screen minimum.
            // Example: with a minimum of -4, a marker at -2.5 moves to -3.5, but a marker at -3.2
            // would reach -4.2, so the move is blocked.
            if (m_minObj.position.x - 1 > GetGameDataModule().ScreenWorld_minPoint.x)
            {
                gameObject.transform.position = new Vector3(gameObject.transform.position.x - 1, gameObject.transform.position.y, gameObject.transform.position.z);
                CreateTrackEffect("L");
            }
        }
            

        if (directionType == DirectionType.RIGHT)
        {
            // Mirrors the left check using the max marker against the screen maximum.
            if (m_maxObj.position.x + 1 < GetGameDataModule().ScreenWorld_maxPoint.x)
            {
                gameObject.transform.position = new Vector3(gameObject.transform.position.x + 1, gameObject.transform.position.y, gameObject.transform.position.z);
                CreateTrackEffect("R");
            }
        }
    }


    //变轨特效
    void CreateTrackEffect(string direct)
    {
        // Only tags listed in TrackEffectList get an effect. The prefab is "Effect_<tag>_L" or
        // "Effect_<tag>_R".
        if (GetGameDataModule().TrackEffectList.Contains(gameObject.tag))
        {
            GameObject _effect = GameObject.Instantiate<GameObject>(ResourcesManager.Load<GameObject>("Prefab/Effect/Effect_" + gameObject.tag + "_" + direct));
            _effect.transform.parent = gameObject.transform;
            _effect.transform.localPosition = Vector3.zero;
            Color phantomColor = Singleton<SkinManager>.GetSingleton().GetPhantomColor();
            ParticleSystem[] _particles = _effect.GetComponentsInChildren<ParticleSystem>();
            for (int i = 0; i < _particles.Length; i++)
            {
                _particles[i].startColor = phantomColor;
            }
        }
    }
    
    //获取数据
    GameDataModule GetGameDataModule()
    {
        return Singleton<DataModuleManager>.GetSingleton()
                   .GetDataModule<GameDataModule>(DataNames.GameDataModule);
    }

    //轨道运动完成回调
    private void OnCompleteHandler()
    {
        // Sends UPDATE_POINT(true) and then RESET(false), only while the game state is GAME.
        if (GetGameController().GameState == EGameState.GAME)
        {
            Singleton<EventSystem>.GetSingleton().DispatchEvent(new EventObject(EventId.UPDATE_POINT, true));
            Singleton<EventSystem>.GetSingleton().DispatchEvent(new EventObject(EventId.RESET, false));
        }
    }

    GameController GetGameController()
    {
        return Singleton<GameApp>.GetSingleton()
            .GetState<GameState>(StateNames.GameState)
            .GetGameController;
    }

    public void DestroyLocal()
    {
    }

    void OnTriggerEnter(Collider collider)
    {
        //碰到第20层时结束游戏
        if (collider.gameObject != null && collider.gameObject.layer == 20)
        {
            Singleton<EventSystem>.GetSingleton().DispatchEvent(new EventObject(EventId.GAME_OVER, null));
        }
    }
}
