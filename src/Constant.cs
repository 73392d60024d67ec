using UnityEngine;

public enum PlayerState
{
    INIT,
    PLAY,
    DEATH,
}

/// <summary>
/// Add new messages at the end so existing members keep their numeric values.
/// </summary>
public enum LocalMessageType
{
    GAME_START, //启动
    GAME_OVER,//结束
    GAME_RESTART,//重新开始
    CLICK_HANDLER,//点击操作
    OP_IS_LISTEN, //监听操作
    REFRESH_SCORE,//刷新分数
    REFRESH_LEV,//刷新房间
    REFRESH_ROAD,//刷新路段
    GUIDE_PROMPT, //提示操作
    GUIDE_HANDLER_FINISHED, //引导操作完成
    GUIDE_START,//开始游戏
    GUIDE_RESTART,//重新开始游戏
    HORIZONTAL_MOVE,//横向移动
    CC_REFRESH_LANGUAGE,//刷新语言
    CC_REFRESH_AUDIO, //刷新音频
    CC_GUIDE_CONNECT_SUCCESS
}

public enum DirectionType
{
    /// <summary>
    /// NONE is 0, so an unset field reads as no direction.
    /// </summary>
    NONE = 0,
    LEFT = 1,
    RIGHT = 2,
}

public enum EGameState
{
    INIT,//初始化状态
    GAME,//游戏阶段
    GUIDE_GAME,//引导游戏
    GUIDE_INIT,//引导初始化
    GUIDE_RESTART,//引导重启
    OVER,  //结束
    RESTART,  //重新开始
}

public enum VersionType
{
    DEBUG,//开发版本
    RELEASE,//发行版本
}

/// <summary>
/// The numbers are fixed explicitly, so stored values keep meaning; give a new language the next
/// number.
/// </summary>
public enum LanguageType
{
    ENGLISH = 0,     //ENGLISH 语种
    ITALIAN = 1,    //ITALIAN 语种
    SPANISH = 2,    //SPANISH 语种
    TURKISH = 3,    //TURKISH 语种
    THAI = 4,    //THAI 语种  
    INDIA = 5,    //INDIA 语种
    PORTUGUESE = 6,    //PORTUGUESE 语种
    CHINESE = 7,   //CHINESE 语种
    GERMAN = 8,   //GERMAN语种
    RUSSIAN = 9,   //Russian 语种
    JAPANESE = 10,  //JAPANESE语种
    KOREAN = 11,    //KOREAN语种
}
