/*
 * Boots the module framework by registering messages (currently none), data modules, view modules
 * and finally the game state into the singleton managers and the inherited state container.
 * GameLauncher calls Starup before ActiveState(StateNames.GameState), so the state and modules
 * exist before anything looks them up by name.
 */
using UnityEngine;

public class GameApp : StateContainer
{
    /// <summary>
    /// Called once from GameLauncher.Start. Later code fetches these modules and the GameState by
    /// name, so this must run before any of that code.
    /// </summary>
    public void Starup() {
        RegisterAllMessage();
        RegisterAllDataModules();
        RegisterAllViewModules();
        RegisterAllState();
    }
  
    void RegisterAllMessage()
    {
    }

    //注册数据模块
    void RegisterAllDataModules()
    {
        DataModuleManager dataModuleManager = Singleton<DataModuleManager>.GetSingleton();
        dataModuleManager.RegisterDataModule(new GameDataModule());
        dataModuleManager.RegisterDataModule(new LanguageDataModule());
        dataModuleManager.RegisterDataModule(new AudioDataModule());
        dataModuleManager.RegisterDataModule(new ShareDataModule());
        dataModuleManager.RegisterDataModule(new SongDataModule());
    }

    //注册显示模块
    void RegisterAllViewModules()
    {
        ViewModuleManager viewModuleManager = Singleton<ViewModuleManager>.GetSingleton();
        // Every view module here is registered on VL_NORMAL with NONE_MUTEX.
        viewModuleManager.RegisterViewModule(new MainViewModule(), ViewLayer.VL_NORMAL, MutexType.NONE_MUTEX);
        viewModuleManager.RegisterViewModule(new ReportViewModule(), ViewLayer.VL_NORMAL, MutexType.NONE_MUTEX);
        viewModuleManager.RegisterViewModule(new GamePlayViewModule(), ViewLayer.VL_NORMAL, MutexType.NONE_MUTEX);
        viewModuleManager.RegisterViewModule(new GuideViewModule(), ViewLayer.VL_NORMAL, MutexType.NONE_MUTEX);
        viewModuleManager.RegisterViewModule(new SettingViewModule(), ViewLayer.VL_NORMAL, MutexType.NONE_MUTEX);
        viewModuleManager.RegisterViewModule(new ShareViewModule(), ViewLayer.VL_NORMAL, MutexType.NONE_MUTEX);

        viewModuleManager.RegisterViewModule(new GuideConfirmViewModule(), ViewLayer.VL_NORMAL, MutexType.NONE_MUTEX);
    }
    
    //注册状态
    void RegisterAllState()
    {
        // GameState is the only state registered. Other classes reach the GameController through
        // GetState<GameState>(StateNames.GameState).
        RegisterState(new GameState());
    }
}
