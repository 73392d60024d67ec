/*
 * Stores a first-login flag and the chosen language in PlayerPrefs, switching language when a
 * language-view event arrives with the language's integer value as payload.
 */
using UnityEngine;

public class LanguageDataModule : EventObserver, DataModule, Module
{
    public bool IsFirstLogin
    {
        get
        {
            return PlayerPrefs.GetInt("IsFirstLogin", 1) == 1;
        }
        set
        {
            PlayerPrefs.SetInt("IsFirstLogin", (value ? 1 : 0));
        }
    }
    public string GetName()
    {
        return DataNames.LANGUAGE;
    }

    public void SubscribeEvents(EventSystem eventSystem)
    {
        eventSystem.SubscribeEvent(EventId.CHANGE_LANGUAGE_VIEW, this);
    }

    public void HandleEvent(EventObject eventObject)
    {
        switch (eventObject.m_eventId)
        {
            case EventId.CHANGE_LANGUAGE_VIEW:
                {
                    // The payload must be a boxed int; other types make the unboxing throw.
                    LanguageType lanType = (LanguageType)(int)eventObject.m_eventObject;
                    CurrentLanguage = lanType;
                }
                break;
        }
    }


    public LanguageType CurrentLanguage
    {
        get
        {
            // With no key saved, 0 is returned, so the enum member with value 0 is the default.
            return (LanguageType)PlayerPrefs.GetInt("CurrentLanguage", 0);
        }
        set
        {
            PlayerPrefs.SetInt("CurrentLanguage", (int)value);
        }
    }
}
