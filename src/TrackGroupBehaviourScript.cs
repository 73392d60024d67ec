/*
 * Indexes the tracks of one track group. On Awake, or lazily on the first lookup, it collects the
 * children of the "Tracks" child by name. GetTrackByIndex maps index 0 to "Track1", 1 to "Track2"
 * and so on, and returns the first child of that object. MapController stores the wave data here
 * for TrackBehaviourScript to read.
 */
using System.Collections.Generic;
using LocalModels.Bean;
using DG.Tweening;
using UnityEngine;

public class TrackGroupBehaviourScript : MonoBehaviour {


    private Dictionary<string, GameObject> m_trackDic = new Dictionary<string, GameObject>();
    private Tracklink_wave m_trackData;
    private Transform tracks;

    public Dictionary<string, GameObject> TrackDic
    {
        get { return m_trackDic; }
    }
    public Tracklink_wave TrackData
    {
        get { return m_trackData; }
        set { m_trackData = value; }
    }

    void Awake()
    {
        if (tracks == null)
        {
            init();
        }
    }

    private void init()
    {
        tracks = transform.FindChild("Tracks");
        for (int i = 0; i < tracks.childCount; i++)
        {
            GameObject _gameObject = tracks.GetChild(i).gameObject;
            // Duplicate child names make Dictionary.Add throw.
            m_trackDic.Add(_gameObject.name, _gameObject);
        }
    }

    //根据索引获取轨道对象
    public GameObject GetTrackByIndex(int index)
    {
        if (tracks==null)
        {
            init();
        }

        // An index at or past the count returns null. Names are not checked, so a group whose
        // children are not named Track1 to TrackN throws KeyNotFoundException.
        if (index+1 > m_trackDic.Count)
        {
            return null;
        }

        return m_trackDic["Track" + (index + 1)].transform.GetChild(0).gameObject;
    }

}
