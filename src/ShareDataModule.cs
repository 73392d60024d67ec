/*
 * Keeps an inverted first-share flag: stored 0 or no key reads as true, and setting true stores 0.
 */
using UnityEngine;


public class ShareDataModule : EventObserver, DataModule, Module
{
    public bool IsFirstShare
    {
        get
        {
            return PlayerPrefs.GetInt("IsFirstShare",0)==0;
        }
        set
        {
            PlayerPrefs.SetInt("IsFirstShare",value?0:1);
        }
    }
    public string GetName()
    {
        return DataNames.SHARE;
    }
    public void SubscribeEvents(EventSystem eventSystem)
    {
    }

    public void HandleEvent(EventObject eventObject)
    {
    }
}
