using UnityEngine;
using Xunit;

public class TutorialTests
{
    [Fact]
    public void TutorialLeadsToConfirmThenLearnAgainThenNormalRun()
    {
        string dataPath = Sandbox.NewDataPath();
        Sandbox.Run(static () =>
        {
            Play.Launch();
            Play.Do("tap StartSprite", "wait 1");
            Assert.True(Play.Shown("LeftBotton") ^ Play.Shown("RightButton"));
            Assert.NotNull(Play.Label("ConnectLabel"));
            Play.Do(Play.Shown("LeftBotton") ? "tap LeftBotton" : "tap RightButton");
            Assert.Equal(1f, Time.timeScale);
            Play.Until(() => Play.Shown("SuccessLabel"));
            Play.Until(() => Play.Shown("LeftBotton") || Play.Shown("RightButton"));
        }, dataPath);
    }
}
