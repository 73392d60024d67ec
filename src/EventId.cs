/// <summary>
/// Event ids; constants, so that they serve as switch cases.
/// </summary>
public class EventId
{
    /// <summary>
    /// Payload is a bool: the sound-on value the settings button asks the audio data to store.
    /// </summary>
    public const int BTN_SOUND_CLICK = 1;
    /// <summary>
    /// Carries the next language as an int; it is dispatched just before LanguageType.
    /// </summary>
    public const int CHANGE_LANGUAGE_VIEW = 2;
    /// <summary>
    /// Payload is a boxed int, and views unbox it as int before casting to LanguageType.
    /// </summary>
    public const int LanguageType = 3;
    public const int GAMEPLAY_SCORE_CHANGE = 4;
    public const int GAMEPLAY_LV_CHANGE = 5;
    public const int GET_DISTANCE = 6;
    public const int GET_LEV = 7;
    /// <summary>
    /// Payload is the DirectionType that GameController.Update picks from the touch's screen half.
    /// </summary>
    public const int GAME_ONCLICK = 8;
    public const int START_GAME_BUTTON_CLICK = 9;
    public const int GAME_START_TO_GAME = 10;
    public const int REPORT_CLICK_RESTART = 11;
    public const int INIT_GAME = 12;
    public const int RESET_GAME_START_DIRECTION = 13;
    /// <summary>
    /// Payload is 1 for LEFT and 2 for any other direction.
    /// </summary>
    public const int GUIDE_CONFIRM = 14;
    public const int GUIDE_SUCCESS = 15;
    public const int GUIDE_NEXT_TO_PLAUER = 16;
    public const int GUIDE_TO_CONFIRM = 17;
    public const int GUIDE_SUCCESS_CONNECT = 18;
    public const int GUIDE_FAIL_CONNECT = 19;
    public const int GAME_OVER = 20;
    public const int UPDATE_POINT = 21;
    public const int RESET = 22;
    /// <summary>
    /// Payload is a DirectionType.
    /// </summary>
    public const int GUIDE_PROMPT = 23;
    public const int GUIDE_PROMPT_EVENT = 24;
    /// <summary>
    /// Payload is a Roads instance.
    /// </summary>
    public const int CHANGE_MATERIAL = 25;
}
