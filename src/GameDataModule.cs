/*
 * Holds run state for the track game. Distance and Lev setters dispatch an id-only event, and a
 * handle counter opens the guide-confirm view once set above 3. Best distance, last distance,
 * guide flag and play count persist in PlayerPrefs. Wave and config rows come from
 * LocalModelManager: getWaveById picks which wave row applies, and getRandomGroupId picks an
 * obstacle group differing from the previous one where possible.
 */
using UnityEngine;
using LocalModels;
using LocalModels.Bean;
using LocalModels.Model;
using System.Linq;
using System.Collections.Generic;
using System;
using LocalModels.ModelImpl;

public class GameDataModule : EventObserver, Module, DataModule
{

    public int CurGroupId = 0;

    public GameDataModule()
    {

    }

    private int m_distance = 0;
    public int Distance
    {
        get
        {
            return m_distance;
        }
        set
        {
            m_distance = value;
            // The event carries only its id, no value.
            Singleton<EventSystem>.GetSingleton().DispatchEvent(new EventObject(EventId.GET_DISTANCE));
        }
    }
    int m_lev = 1;
    public int Lev
    {
        get
        {
            return m_lev;
        }
        set
        {
            m_lev = value;
            Singleton<EventSystem>.GetSingleton().DispatchEvent(new EventObject(EventId.GET_LEV));
        }
    }



    /// <summary>
    /// Built on first access with fifteen names, Track01 to Track15, and reused afterwards.
    /// </summary>
    List<string> m_trackEffectList;
    /// <summary>
    /// 轨道发光
    /// </summary>
    public List<string> TrackEffectList
    {
        get
        {
            if (m_trackEffectList == null)
            {
                m_trackEffectList = new List<string>();
                m_trackEffectList.Add("Track01");
                m_trackEffectList.Add("Track02");
                m_trackEffectList.Add("Track03");
                m_trackEffectList.Add("Track04");
                m_trackEffectList.Add("Track05");
                m_trackEffectList.Add("Track06");
                m_trackEffectList.Add("Track07");
                m_trackEffectList.Add("Track08");
                m_trackEffectList.Add("Track09");
                m_trackEffectList.Add("Track10");
                m_trackEffectList.Add("Track11");
                m_trackEffectList.Add("Track12");
                m_trackEffectList.Add("Track13");
                m_trackEffectList.Add("Track14");
                m_trackEffectList.Add("Track15");

            }

            return m_trackEffectList;
        }
    }


    public Vector3 ScreenWorld_minPoint
    {
        get
        {
            // Screen point (0,0) is the bottom-left corner and (Screen.width,0) the bottom-right,
            // both converted by the main camera.
            return Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0));
        }
    }

    public Vector3 ScreenWorld_maxPoint
    {
        get
        {
            return Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0));
        }
    }

    int m_Guide_HandleNum = 0;
    public int Guide_HandleNum
    {
        get
        {
            return m_Guide_HandleNum;
        }
        set
        {
            m_Guide_HandleNum = value;
            // Checked on every set, so each assignment above 3 opens the view again.
            if (m_Guide_HandleNum > 3)//操作失败超过3次，弹出指引确认界面
            {
                ViewModuleManager viewMgr = Singleton<ViewModuleManager>.GetSingleton();
                viewMgr.OpenView(ViewNames.GuideConfirmViewModule);
            }
        }
    }

    public string GetName()
    {
        return DataNames.GameDataModule;
    }

    public void SubscribeEvents(EventSystem eventSystem)
    {

    }
    public void HandleEvent(EventObject eventObject)
    {

    }

    /// <summary>
    /// Call while m_distance holds the finished run: it always saves the last distance and replaces
    /// the best only when strictly greater, returning true; an equal distance returns false.
    /// </summary>
    public bool SaveEndDistance()
    {
        int playHistoryDistance = getHistoryDistance();
        SaveLastDistance();
        if (m_distance > playHistoryDistance)
        {
            PlayerPrefs.SetInt("playDistance", m_distance);
            return true;
        }
        return false;
    }

    public int getHistoryDistance()
    {
        return PlayerPrefs.GetInt("playDistance", 0);
    }

    public void SaveLastDistance()
    {
        PlayerPrefs.SetInt("lastDistance", m_distance);
    }

    public int GetLastDistance()
    {
        return PlayerPrefs.GetInt("lastDistance", 0);
    }

    public bool IsGuide()
    {
        // Reads 0 until saveGuide stores 1, so guide mode is on for a fresh install.
        return PlayerPrefs.GetInt("isGuide", 0) == 0;
    }

    public void saveGuide()
    {
        PlayerPrefs.SetInt("isGuide", 1);
    }

    public void SetPlayTimes()
    {
        PlayerPrefs.SetInt("playTimes", GetPlayTimes() + 1);
    }

    public int GetPlayTimes()
    {
        return PlayerPrefs.GetInt("playTimes", 0);
    }

    public Tracklink_config getConfigData()
    {
        return Singleton<LocalModelManager>.GetSingleton().GetTracklink_configModelInstance().GetElementById(1);
    }

    /// <summary>
    /// Count is GameId - 1 in guide mode, else the number of wave rows. With GameId 4, ids 1 to 3
    /// return their rows and id 7 returns row 3, so the last allowed wave repeats; this relies on
    /// wave IDs running 1 to count.
    /// </summary>
    public Tracklink_wave getWaveById(int id)
    {
        int count = 0;
        if (IsGuide())
        {
            // A GameId of 1 gives count 0, so every id above 0 looks up row 0.
            count = getConfigData().GameId - 1;
        }
        else
        {
            count = Singleton<LocalModelManager>.GetSingleton().GetTracklink_waveModelInstance().GetAllElements().Count;
        }

        Tracklink_wave tempData;
        if (id <= count)
        {

            tempData = Singleton<LocalModelManager>.GetSingleton().GetTracklink_waveModelInstance().GetElementById(id);
        }
        else
        {
            tempData = Singleton<LocalModelManager>.GetSingleton().GetTracklink_waveModelInstance().GetElementById(count);//循环最后一波;
        }
        return tempData;
    }

    public int getRandomGroupId(Tracklink_wave wave)
    {
        // Drops the first entry equal to the current group, then draws from the rest. With "3,5,8"
        // and CurGroupId 5, the pick is 3 or 8; a single entry is kept. Every entry must parse as an int.
        List<string> list = wave.obstacleRandomGroup.Split(',').ToList();
        for (int i = 0; i < list.Count; i++)
        {
            if (int.Parse(list[i]) == CurGroupId && list.Count > 1)
            {
                list.RemoveAt(i);
                break;
            }
        }

        // The int overload excludes the upper bound, so the index runs 0 to Count-1.
        int random = UnityEngine.Random.Range(0, list.Count);
        CurGroupId = int.Parse(list[random]);
        return CurGroupId;
    }

    public void clearCurGroupId()
    {
        CurGroupId = 0;
    }

    public void clear()
    {
        // Only level resets; the field is set directly, so no GET_LEV event is sent, and distance
        // and CurGroupId keep their values.
        m_lev = 1;
    }

}
