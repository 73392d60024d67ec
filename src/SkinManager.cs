/*
 * Keeps the three shared materials of a SkinPool coloured after the Rangecolors tables. The
 * constructor subscribes to material-change and level-change events. A level change loads that
 * level's colours as targets and resets a frame counter. Each Update call then blends from the
 * colours held at that moment toward the targets, over CHANGE_FRAMES calls. SetSkinPool must come
 * before any event, Refresh or GetPhantomColor, since those read m_skinPool.
 */
using UnityEngine;
using System.Globalization;
using LocalModels;
using LocalModels.Bean;

/// <summary>
/// Colours the SkinPool's materials after the Rangecolors tables, the level's colours reached step by step in Update.
/// </summary>
public class SkinManager : EventObserver
{
    /// <summary>
    /// Number of Update calls one blend takes; m_changeFrame equal to this means no blend is
    /// running.
    /// </summary>
    private const int CHANGE_FRAMES = 30;
    private SkinPool m_skinPool;
    //road, obstacle, currentroad
    private Color[] m_fromColors;
    /// <summary>
    /// Both arrays hold road, obstacle and current road in that order, the same indexes SetColors
    /// writes.
    /// </summary>
    private Color[] m_toColors;
    /// <summary>
    /// Starting at CHANGE_FRAMES keeps Update idle until a level change sets it to 0.
    /// </summary>
    private int m_changeFrame = CHANGE_FRAMES;

    public SkinManager()
    {
        Singleton<EventSystem>.GetSingleton().SubscribeEvent(EventId.CHANGE_MATERIAL, this);
        Singleton<EventSystem>.GetSingleton().SubscribeEvent(EventId.GAMEPLAY_LV_CHANGE, this);
    }

    public void SetSkinPool(SkinPool skinPool)
    {
        m_skinPool = skinPool;
    }

    public SkinPool GetSkinPool
    {
        get
        {
            return m_skinPool;
        }
    }

    //轨道用路面材质, 障碍用障碍材质
    public void RefreshInstScene(GameObject trackGroup)
    {
        // Passing true includes renderers on inactive children; renderers on any other layer keep
        // their material.
        foreach (Renderer renderer in trackGroup.GetComponentsInChildren<Renderer>(true))
        {
            if (renderer.gameObject.layer == 17)
            {
                renderer.material = m_skinPool.m_baseRoad;
            }
            else if (renderer.gameObject.layer == 20)
            {
                renderer.material = m_skinPool.m_obstacle;
            }
        }
    }

    //回到第一关的颜色
    public void Refresh()
    {
        // Resetting the counter first cancels a running blend, so the next Update cannot overwrite
        // the level 1 colours.
        m_changeFrame = CHANGE_FRAMES;
        SetColors(GetLevelColors(1));
    }

    public void Update()
    {
        if (m_changeFrame >= CHANGE_FRAMES)
        {
            return;
        }
        m_changeFrame++;
        Color[] colors = new Color[3];
        for (int i = 0; i < colors.Length; i++)
        {
            // The counter is raised before use, so calls run frames 1 to 30 and the first call is
            // already 1/30 of the way; frame 15 gives t = 0.5. The last frame takes the target
            // exactly rather than a lerp result.
            colors[i] = m_changeFrame == CHANGE_FRAMES ? m_toColors[i] : Color.Lerp(m_fromColors[i], m_toColors[i], (float)m_changeFrame / CHANGE_FRAMES);
        }
        SetColors(colors);
    }

    public Color GetPhantomColor()
    {
        return m_skinPool.m_currentRoad.color;
    }

    public void HandleEvent(EventObject eventObject)
    {
        switch (eventObject.m_eventId)
        {
            case EventId.CHANGE_MATERIAL:
                Roads roads = (Roads)eventObject.m_eventObject;
                // With no previous road, only the current one gets the highlight material.
                if (roads.m_lastRoad != null)
                {
                    roads.m_lastRoad.GetComponent<Renderer>().material = m_skinPool.m_baseRoad;
                }
                roads.m_currentRoad.GetComponent<Renderer>().material = m_skinPool.m_currentRoad;
                break;
            case EventId.GAMEPLAY_LV_CHANGE:
                int lev = Singleton<DataModuleManager>.GetSingleton().GetDataModule<GameDataModule>(DataNames.GameDataModule).Lev;
                m_toColors = GetLevelColors(lev);
                // A level without a row leaves the colours as they are and starts no blend.
                if (m_toColors != null)
                {
                    // The start colours are read from the materials now, so a level change
                    // mid-blend starts from the partly blended colours.
                    m_fromColors = new Color[] { m_skinPool.m_baseRoad.color, m_skinPool.m_obstacle.color, m_skinPool.m_currentRoad.color };
                    m_changeFrame = 0;
                }
                break;
        }
    }

    /// <summary>
    /// The road, obstacle and current road colours of the level's row; null for a level without a row.
    /// </summary>
    private Color[] GetLevelColors(int level)
    {
        LocalModelManager localModelManager = Singleton<LocalModelManager>.GetSingleton();
        // The first row whose level matches wins.
        foreach (Rangecolors_data data in localModelManager.GetRangecolors_dataModelInstance().GetAllElements())
        {
            if (data.level == level)
            {
                Rangecolors_materialsdata materials = localModelManager.GetRangecolors_materialsdataModelInstance().GetElementById(data.materialsdataid);
                return new Color[] { ParseColor(materials.road), ParseColor(materials.obstacle), ParseColor(materials.currentroad) };
            }
        }
        return null;
    }

    private void SetColors(Color[] colors)
    {
        m_skinPool.m_baseRoad.color = colors[0];
        m_skinPool.m_obstacle.color = colors[1];
        m_skinPool.m_currentRoad.color = colors[2];
    }

    //"#RRGGBB"
    private static Color ParseColor(string text)
    {
        // Expects "#RRGGBB" with channels at 1, 3 and 5; alpha is always 1. For "#FF8000": 255/255
        // = 1, 128/255 ≈ 0.502, 0.
        return new Color(ParseChannel(text, 1), ParseChannel(text, 3), ParseChannel(text, 5), 1);
    }

    private static float ParseChannel(string text, int index)
    {
        // Two hex digits 00 to FF map to 0 to 1. A string too short for the substring makes
        // Substring throw, and non-hex digits make int.Parse throw.
        return int.Parse(text.Substring(index, 2), NumberStyles.HexNumber) / 255f;
    }
}
