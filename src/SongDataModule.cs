using UnityEngine;
using System.Collections.Generic;
using LocalModels;
using LocalModels.Bean;

/// <summary>
/// The song of this launch: its tones are steps separated by ',' and, within a step, tone ids separated by '|'.
/// </summary>
public class SongDataModule : EventObserver, DataModule, Module
{
    private string[] m_steps;
    private int m_currentStep = 0;

    public void RandomSong()
    {
        IList<Song_songs> songs = Singleton<LocalModelManager>.GetSingleton().GetSong_songsModelInstance().GetAllElements();
        m_steps = songs[Random.Range(0, songs.Count)].tones.Split(',');
        m_currentStep = 0;
    }

    /// <summary>
    /// The Resources paths of the tones at the current step.
    /// </summary>
    public List<string> GetCurrentTonePath()
    {
        List<string> paths = new List<string>();
        foreach (string toneId in m_steps[m_currentStep].Split('|'))
        {
            paths.Add(Singleton<LocalModelManager>.GetSingleton().GetSong_tonesModelInstance().GetElementById(int.Parse(toneId)).path);
        }
        return paths;
    }

    /// <summary>
    /// Steps on, and back to the first step after the last.
    /// </summary>
    public void RestCurrentTone()
    {
        m_currentStep = (m_currentStep + 1) % m_steps.Length;
    }

    public string GetName()
    {
        return DataNames.SONG;
    }

    public void SubscribeEvents(EventSystem eventSystem)
    {
    }

    public void HandleEvent(EventObject eventObject)
    {
    }
}
