/*
 * Builds and recycles the scrolling map. initMap creates m_loopNum empty segment holders spaced
 * m_everyTrackGroupLength apart along z. RunMap moves the front holder behind the last one. Each
 * time a holder is placed, PlaceObstacles destroys its previous track group and instantiates a new
 * one chosen from the current wave. Track groups are appended to m_TrackGroupList in spawn order,
 * and GetTrackByIndex walks that list with the (m_mapIndex, m_trackIndex) cursor, handing the
 * player one track per call. clearMap destroys everything and resets the wave and cursor.
 */
using UnityEngine;
using LocalModels.Bean;
using System.Collections.Generic;
using DG.Tweening;

[System.Serializable]
public class MapController
{
    /// <summary>
    /// Z spacing between consecutive segment holders; with two holders they sit at z 0 and 48.
    /// </summary>
    public static int m_everyTrackGroupLength = 48;
    //总共设定两倍，超出轨道的轨道模型自动销毁创建
    private int m_loopNum = 2;

    /// <summary>
    /// Segment holders ordered by z. RunMap recycles these instead of creating new ones.
    /// </summary>
    private List<GameObject> m_maps = new List<GameObject>();
    private List<GameObject> m_TrackGroupList = new List<GameObject>();
    /// <summary>
    /// Maps each segment holder to the objects spawned under it. PlaceObstacles uses it to destroy
    /// them before respawning, and clearMap uses it to destroy holders and contents together.
    /// </summary>
    private Dictionary<GameObject, List<GameObject>> obstacleDic = new Dictionary<GameObject, List<GameObject>>();

    //障碍物创建每关障碍配置
    public Tracklink_wave curCreateWave;
    /// <summary>
    /// Track groups spawned for the current wave. When it equals curCreateWave.obstacleGroupNum,
    /// the next PlaceObstacles moves on to the next wave.
    /// </summary>
    private int createObstacleNum;

    #region 获取下一个轨道
    //Index移动到集合TrackGroup的第几个轨道
    private int m_mapIndex = 0;
    /// <summary>
    /// The cursor into m_TrackGroupList and into that group's tracks. Only GetTrackByIndex advances
    /// it, and only clearMap resets it.
    /// </summary>
    private int m_trackIndex = 0;
    #endregion

    //清空地图创建的轨道
    public void clearMap()
    {
        //清理障碍物集合
        foreach (GameObject key in obstacleDic.Keys)
        {
            List<GameObject> _list = obstacleDic[key];
            foreach (GameObject _gameObject in _list)
            {
                GameObject.Destroy(_gameObject);
            }
            // Each holder is destroyed along with the objects recorded for it.
            GameObject.Destroy(key);
        }
        obstacleDic.Clear();
        obstacleDic = new Dictionary<GameObject, List<GameObject>>();

        //清空轨道占位
        foreach (GameObject _t in m_TrackGroupList)
        {
            GameObject.Destroy(_t);
        }
        m_TrackGroupList.Clear();

        //清空实例地图
        foreach (GameObject _map in m_maps)
        {
            if (_map != null)
            {
                GameObject.Destroy(_map);
            }
        }
        m_maps.Clear();
        m_maps = new List<GameObject>();
        Singleton<SkinManager>.GetSingleton().Refresh();

        //重置
        curCreateWave = null;
        createObstacleNum = 0;
        m_mapIndex = 0;
        m_trackIndex = 0;
    }

    //初始地图
    public void initMap(GameObject parentGame)
    {
        for(int i=0;i<m_loopNum;i++)
        {
            GameObject goA = new GameObject("testA");
            goA.transform.parent = parentGame.transform;
            // Uses m_maps.Count before the Add, giving z values 0, 48, and so on, so the holders
            // are laid end to end.
            goA.transform.localPosition = new Vector3(0,0,m_maps.Count*m_everyTrackGroupLength);
            m_maps.Add(goA);
            //复制放置新的障碍对象
            PlaceObstacles(goA);
        }
    }

    //创建对象
    private GameObject createObject(string _path, GameObject _parent, Vector3 _position)
    {
        GameObject clone = GameObject.Instantiate(ResourcesManager.Load<GameObject>(_path));
        clone.transform.parent = _parent.transform;
        clone.transform.localPosition = _position;
        return clone;
    }

    //地图移动
    public void RunMap()
    {
        // Needs at least two holders, because the last one is read after the first is removed.
        // Example: with holders at z 0 and 48, the holder at 0 moves to 48+48=96 and is appended,
        // so the list stays ordered by z.
        if (m_maps.Count > 0)
        {
            GameObject g = m_maps[0];
            m_maps.RemoveAt(0);
            g.transform.localPosition = new Vector3(0, 0, m_maps[m_maps.Count-1].transform.localPosition.z+m_everyTrackGroupLength);
            m_maps.Add(g);
            //复制放置新的障碍对象
            PlaceObstacles(g);
        }
    }

    //放置障碍
    public void PlaceObstacles(GameObject parentGameObject)
    {
        //如果障碍里面有存储对应容器对象的value值，获取容器对象下的障碍数据，进行删除
        if (obstacleDic.ContainsKey(parentGameObject))
        {
            List<GameObject> _list = obstacleDic[parentGameObject];
            foreach (GameObject _gameObject in _list)
            {
                GameObject.Destroy(_gameObject);
            }
            _list.Clear();
        }

        //find wave
        if (curCreateWave == null)
        {
            // The first wave is wave 1 in guide mode and the configured GameId otherwise; later
            // waves follow by ID.
            if (GetGameDataModule().IsGuide())
            {
                //新手专用
                curCreateWave = GetGameDataModule().getWaveById(1);
            }
            else
            {
                curCreateWave = GetGameDataModule().getWaveById(GetGameDataModule().getConfigData().GameId);
            }
        }
        else if (createObstacleNum == curCreateWave.obstacleGroupNum)
        {
            //清除记录的groupId
            createObstacleNum = 0;
            GetGameDataModule().clearCurGroupId();
            // Waves are chained by consecutive IDs. Once wave 3 has spawned obstacleGroupNum
            // groups, wave 4 is loaded and its counter restarts.
            int nextWaveId = curCreateWave.ID + 1;
            curCreateWave = GetGameDataModule().getWaveById(nextWaveId); 
        }
        // Counts this group toward the current wave. After a switch the counter goes from 0 to 1,
        // so the first group of the new wave is counted.
        createObstacleNum++;

        // The id selects the prefab "TrackPoints" + id.
        int id = GetGameDataModule().getRandomGroupId(curCreateWave);

        //根据配置文件组成链接障碍物
        GameObject _trackGroup = createObject("Prefab/Map/TrackGroups/TrackPoints" + id, parentGameObject, new Vector3(0,0,0));
        Singleton<SkinManager>.GetSingleton().RefreshInstScene(_trackGroup);

        //创建只需要添加障碍物组件
        _trackGroup.AddComponent<TrackGroupBehaviourScript>().TrackData = curCreateWave;

        // Entries are never removed here, even when a recycled holder's group is destroyed above,
        // so earlier indexes keep pointing at the same groups in spawn order.
        m_TrackGroupList.Add(_trackGroup);

        List<GameObject> li = new List<GameObject>();
        li.Add(_trackGroup);
        // Replaces any previous list, so only the newest group per holder is tracked.
        obstacleDic[parentGameObject] = li;
    }

    //引导关放置障碍
    public void GuidePlaceObstacles(GameObject parentGameObject)
    {
        // Spawns the fixed guide point group. It neither counts toward a wave nor joins
        // m_TrackGroupList, so GetTrackByIndex never returns its tracks.
        GameObject _trackGroup = createObject("Prefab/Map/point/PointGroup0", parentGameObject, new Vector3(0, 0, 0));
        List<GameObject> li = new List<GameObject>();
        li.Add(_trackGroup);
        obstacleDic[parentGameObject] = li;
    }

    #region
    //逐步获取Track eg: X方向移动
    public GameObject GetTrackByIndex()
    { 
        //对应TrackGroup对象索引
        TrackGroupBehaviourScript _temp = m_TrackGroupList[m_mapIndex].GetComponent<TrackGroupBehaviourScript>();
        //对应轨道组的轨道索引
        GameObject _track = _temp.GetTrackByIndex(m_trackIndex);

        // TrackDic.Count is the number of children under the group's Tracks object. Example: with
        // 3 tracks, calls return indexes 0, 1 and 2, then the cursor moves to track 0 of the next
        // group.
        if (m_trackIndex+1 < _temp.TrackDic.Count)
        {
            m_trackIndex++;
        }
        else
        {
            m_mapIndex++;
            m_trackIndex = 0;
        }

        return _track;
    }

    /// <summary>
    /// Peeks at the track under the cursor without advancing it. m_mapIndex must be within
    /// m_TrackGroupList.
    /// </summary>
    public Vector3 GetNextTrackPosition()
    {
        TrackGroupBehaviourScript _temp = m_TrackGroupList[m_mapIndex].GetComponent<TrackGroupBehaviourScript>();
        return _temp.GetTrackByIndex(m_trackIndex).transform.localPosition;
    }

    //获取下一个轨道预测的起始位置
    public Vector3 GetNextTrackFirstPoint()
    {
        TrackGroupBehaviourScript _temp = m_TrackGroupList[m_mapIndex].GetComponent<TrackGroupBehaviourScript>();
        // Returns the first waypoint of that track's DOTweenPath. PlayerController compares its x
        // with where the current track ends.
        return _temp.GetTrackByIndex(m_trackIndex).GetComponent<DOTweenPath>().wps[0];
    }
    #endregion

    //获取当前的游戏controller
    public GameController getGameController()
    {
        return Singleton<GameApp>.GetSingleton()
            .GetState<GameState>(StateNames.GameState)
            .GetGameController;
            
    }

    //获取游戏模型
    public GameDataModule GetGameDataModule()
    {
        return Singleton<DataModuleManager>.GetSingleton()
        .GetDataModule<GameDataModule>(DataNames.GameDataModule);
    }

}
