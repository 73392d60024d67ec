/// <summary>
/// Values returned by the view modules' GetName methods.
/// </summary>
public class ViewNames
{
    public static string MainViewModule = "MainViewModule";
    public static string ReportViewModule = "ReportViewModule";
    public static string GamePlayViewModule = "GamePlayViewModule";
    public static string GuideViewModule = "GuideViewModule";
    public static string GuideConfirmViewModule = "GuideConfirmViewModule";
    public static string SETTING = "SettingViewModule";
    public static string SHARE = "ShareViewModule";
}
