/*
 * Persists an on/off audio flag in PlayerPrefs, defaulting to on when the key was never set, and
 * updates it when a sound-button click event arrives carrying the new state.
 */
using UnityEngine;

public class AudioDataModule : EventObserver, DataModule, Module
{
    public bool IsAudioOpen
    {
        get
        {
            return PlayerPrefs.GetInt("IsAudioOpen", 1) == 1;
        }
    }

    private void SetIsAudioOpen(bool isAudioOpen)
    {
        PlayerPrefs.SetInt("IsAudioOpen", (isAudioOpen) ? 1 : 0);
    }

    public string GetName()
    {
        return DataNames.AUDIO;
    }

    public void SubscribeEvents(EventSystem eventSystem)
    {
        eventSystem.SubscribeEvent(EventId.BTN_SOUND_CLICK, this);
    }

    public void HandleEvent(EventObject eventObject)
    {
        switch (eventObject.m_eventId)
        {
            case EventId.BTN_SOUND_CLICK:
                {
                    // The payload must be a boxed bool; any other type makes this cast throw.
                    bool isOpen = (bool)eventObject.m_eventObject;
                    SetIsAudioOpen(isOpen);
                }
                break;
        }
    }
}
