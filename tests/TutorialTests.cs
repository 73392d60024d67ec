/*
 * Runs the game twice against one fresh data path, so the second launch sees what the first
 * stored. The first run plays the tutorial: exactly one left or right prompt with matching text, a
 * connect tap, then a finish screen. That screen's "Learn again" restarts the tutorial and its
 * "Start game" begins a scored run. The second run checks that start then goes straight to a
 * scored run with no prompts.
 */
using UnityEngine;
using Xunit;

public class TutorialTests
{
    [Fact]
    public void TutorialLeadsToConfirmThenLearnAgainThenNormalRun()
    {
        // Created once and handed to both runs; the second run depends on what the first left
        // there.
        string dataPath = Sandbox.NewDataPath();
        Sandbox.Run(static () =>
        {
            Play.Launch();
            Play.Do("tap StartSprite");
            Assert.True(Play.Shown("ConnectLabel") == false && Play.Shown("StartSprite") == false);
            Play.Do("wait 1");
            // XOR: exactly one of the two prompt buttons may be shown.
            Assert.True(Play.Shown("LeftBotton") ^ Play.Shown("RightButton"));
            Assert.Equal(Play.Shown("LeftBotton") ? "Tap left to connect" : "Tap right to connect", Play.Label("ConnectLabel"));
            Play.Do(Play.Shown("LeftBotton") ? "tap LeftBotton" : "tap RightButton");
            Assert.Contains("play: duijie", Play.Output());
            // The connect tap must leave time running at normal speed.
            Assert.Equal(1f, Time.timeScale);
            Play.Until(() => Play.Shown("SuccessLabel"));
            Play.Tutorial();
            Assert.Equal("Tutorial complete", Play.Label("titleLabel"));
            Assert.Equal("Start game", Play.Label("startLabel"));
            Assert.Equal("Learn again", Play.Label("againLabel"));

            Play.Do("tap againLearnButton");
            Assert.False(Play.Shown("startGameButton"));
            // "Learn again" puts the player back near the track start, below z 1.
            Assert.True(UnityEngine.Object.FindObjectOfType<PlayerController>().transform.position.z < 1);
            Play.Do("wait 1", Play.Shown("LeftBotton") ? "tap LeftBotton" : "tap RightButton");
            // The start-game button stays hidden until the repeated tutorial is finished.
            Assert.False(Play.Shown("startGameButton"));
            Play.Tutorial();

            // Clears earlier output so the check below only sees what tapping start-game produces.
            Play.Output();
            Play.Do("tap startGameButton");
            Assert.Contains("analytics: Event(PLAYSTART)", Play.Output());
            Assert.True(Play.Shown("NowScore"));
            Assert.False(Play.Shown("techUI(Clone)") || Play.Shown("startGameButton"));
            Play.Do("wait 1");
            Assert.Equal(1f, Time.timeScale);
            Assert.False(Play.Shown("LeftBotton") || Play.Shown("RightButton"));
            Play.Quit();
        }, dataPath);
        // Same data path as the first run, so the finished tutorial is skipped here.
        Sandbox.Run(static () =>
        {
            Play.Launch();
            Play.Do("tap StartSprite", "wait 1");
            Assert.True(Play.Shown("NowScore"));
            Assert.False(Play.Shown("LeftBotton") || Play.Shown("RightButton"));
            Play.Quit();
        }, dataPath);
    }
}
