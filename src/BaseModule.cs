/*
 * Shared module contracts plus enums for view layering, mutex kinds, panel click handling and
 * coroutine keys. Module extends EventObserver with a name and a SubscribeEvents hook that takes
 * an EventSystem. ViewModule adds OnCreate, which returns the view's GameObject, and OnOpen and
 * OnClose. A module is therefore both an event receiver and an event subscriber.
 */
using UnityEngine;

public enum MutexType
{
    /// <summary>
    /// 无互斥性
    /// </summary>
    NONE_MUTEX,
    /// <summary>
    /// 非此即彼
    /// </summary>
    MUTEX_ONE,
} 

public enum ViewLayer
{
    VL_BOTTOM,//底层
    VL_NORMAL,//主体层
}

public interface Module : EventObserver
{
    string GetName();
    void SubscribeEvents(EventSystem eventSystem);
}

public enum PanelClickedOperation
{
    PCO_None,
    PCO_PassTouchEvent,
    PCO_CloseView,
    PCO_CloseViewAndPassTouchEvent,
}

public interface ViewModule : EventObserver, Module
{
    GameObject OnCreate();
    void OnOpen();
    void OnClose();

}

public enum CoroutineManagerType
{
    AUDIO,
    DOPATH_COMPLETE,//DOPATH完成
    GUIDE_PROMPT,//引导时, 每过一段时候提示一下
    DELAY_OPEN_VIEW,//延迟打开界面
    DELAY_FINISHED_HMOVE,//延迟结束横向移动
    SHAREVIEWMODULE,//分享界面
    UPDATE_TIME_SCALE,//实时更新timeScale的值
    DESTORY_LINE,//销毁连线
}
