/*
 * Unity entry behaviour. On Start it fixes the frame rate, survives scene loads, hands the UI root
 * and skin pool to their managers, boots GameApp, picks a random song and activates the game
 * state. Each frame it ticks the skin manager.
 */
using UnityEngine;

public class GameLauncher : MonoBehaviour
{

    public GameObject m_uiRoot;
    public SkinPool m_skinPool;

    void Start()
    {
        //目标帧数
        Application.targetFrameRate = 30;
        DontDestroyOnLoad(transform.gameObject);

        // A missing UI root is only logged, and SetUIRoot still receives null.
        if (m_uiRoot == null)
        {
            Debug.LogError("显示层需要有UIRoot!");
        }

        Singleton<ViewModuleManager>.GetSingleton().SetUIRoot(m_uiRoot);

        Singleton<GameApp>.GetSingleton().Starup();
        //记录语言为第一次设备语言
        LanguageManager.SetLanguageForFirstLogin();

        // Needs Starup to have run first, because the song module is registered there.
        Singleton<DataModuleManager>.GetSingleton().
            GetDataModule<SongDataModule>(DataNames.SONG).RandomSong();
        //初始化皮肤
        Singleton<SkinManager>.GetSingleton().SetSkinPool(m_skinPool);

        Singleton<GameApp>.GetSingleton().ActiveState(StateNames.GameState);
    }

    void Update()
    {
        Singleton<SkinManager>.GetSingleton().Update();
    }
}
