/*
 * Checks the setting view's sound and language buttons and what each keeps for the next launch in
 * the same data folder. It also checks the share view's text and screenshot shares, seen as
 * printed Android calls, and the effect volume read from PlayerPrefs.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SettingShareTests
{
    [Fact]
    public void SoundButtonMutesAndTheNextLaunchStartsMuted()
    {
        string dataPath = Sandbox.NewDataPath();
        Sandbox.Run(static () =>
        {
            Play.Launch();
            // AudioBotton opens the setting view, where the sound starts on.
            Play.Do("tap AudioBotton");
            Assert.Equal("Sound: on", Play.Label("SoundLabel"));
            Play.Do("tap SoundButton");
            Assert.Equal(0f, AudioListener.volume);
            Assert.Equal("Sound: off", Play.Label("SoundLabel"));
            Play.Quit();
        }, dataPath);
        Sandbox.Run(static () =>
        {
            Play.Launch();
            // Same folder: the muted state is read at launch, and tapping the sound button again
            // restores volume 1.
            Assert.Equal(0f, AudioListener.volume);
            Play.Do("tap AudioBotton", "tap SoundButton");
            Assert.Equal(1f, AudioListener.volume);
            Assert.Equal("Sound: on", Play.Label("SoundLabel"));
            Play.Quit();
        }, dataPath);
    }

    [Fact]
    public void LanguageButtonTurnsTheOpenViewsToTheNextLanguageAndAfterTheLastToTheFirst()
    {
        string dataPath = Sandbox.NewDataPath();
        Sandbox.Run(static () =>
        {
            Play.Launch();
            Play.Do("tap AudioBotton", "tap LanguageButton");
            // From English, one tap gives Italian, and the open start screen turns Italian at
            // once.
            Assert.Equal("Italiano", Play.Label("LanguageNameLabel"));
            Assert.Equal("Tocca per iniziare", Play.Label("startlabel"));
            Play.Quit();
        }, dataPath);
        Sandbox.Run(static () =>
        {
            Play.Launch();
            Assert.Equal("Tocca per iniziare", Play.Label("startlabel"));
            Play.Quit();
        }, dataPath);
        Sandbox.Run(static () =>
        {
            Play.Launch();
            // A fresh folder under a Korean device starts in Korean. One tap gives English, so
            // Korean is last and the cycle wraps to the first.
            Assert.Equal("탭하여 시작", Play.Label("startlabel"));
            Play.Do("tap AudioBotton", "tap LanguageButton");
            Assert.Equal("Tap to start", Play.Label("startlabel"));
            Assert.Equal("English", Play.Label("LanguageNameLabel"));
            Play.Quit();
        }, null, "ko_KR.UTF-8");
    }

    [Fact]
    public void ShareViewSharesTheTextAndAScreenshot()
    {
        Sandbox.Run(static () =>
        {
            Play.Launch();
            Play.Do("tap StartSprite");
            Play.Until(() => Play.Shown("ShareButton"));
            Play.Do("tap ShareButton");
            Play.Output();
            Play.Do("tap ShareTextButton");
            // A text share passes the info text and an empty image path.
            Assert.Contains("android: com.unity.sdks.Share.Show(分享到, 分享到, " + ShareUtils.m_info + ", )", Play.Output());
            // Sharing clears the first-share flag.
            Assert.False(Singleton<DataModuleManager>.GetSingleton().GetDataModule<ShareDataModule>(DataNames.SHARE).IsFirstShare);
            string screenshot = Path.Combine(Application.persistentDataPath, ShareUtils.m_screenshot);
            Play.Do("tap ShareImageButton");
            // The image button hides at once. The screenshot file appears only after waiting a
            // second, and its path fills the image slot, with empty text.
            Assert.False(Play.Shown("ShareImageButton"));
            Play.Do("wait 1");
            Assert.True(File.Exists(screenshot));
            Assert.Contains("android: com.unity.sdks.Share.Show(分享到, 分享到, , " + screenshot + ")", Play.Output());
            Play.Quit();
        }, Play.TutorialDone());
    }

    [Fact]
    public void EffectsPlayAtTheStoredEffectVolume()
    {
        Sandbox.Run(static () =>
        {
            // Set before Launch, so the stored effect volume is in place when the game starts.
            PlayerPrefs.SetFloat("EffectValue", 0.25f);
            Play.Launch();
            AudioUtil.PlayAudio("Pack/Music/button");
            AudioSource[] sources = GameObject.Find("Audio").GetComponentsInChildren<AudioSource>();
            // The test takes the last source under Audio as the one PlayAudio just used.
            Assert.Equal(0.25f, sources[sources.Length - 1].volume);
            Play.Quit();
        });
    }
}
