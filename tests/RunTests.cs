/*
 * Plays whole runs through Play's typed commands, each in a data folder where the tutorial is
 * already done, so StartSprite starts a run directly. It checks an untouched run's score and end
 * report, steering tracks into line until level 2, and shifting a track into an obstacle. It also
 * checks restart, home, and the figures kept for the next launch.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class RunTests
{
    /// <summary>
    /// Finds the first active layer-20 object within 1 in z and 1.5 in x of the track's position.
    /// Returns 1 if it lies at greater x, -1 if at smaller x, and 0 if there is none.
    /// </summary>
    static int ObstacleSide(GameObject track)
    {
        foreach (GameObject go in Engine.AllObjects)
            if (go.layer == 20 && go.activeInHierarchy && Mathf.Abs(go.transform.position.z - track.transform.position.z) < 1
                && Mathf.Abs(go.transform.position.x - track.transform.position.x) < 1.5f)
                return go.transform.position.x > track.transform.position.x ? 1 : -1;
        return 0;
    }

    [Fact]
    public void UntouchedRunScoresThenEndsAtTheFirstJointWithAReport()
    {
        Sandbox.Run(static () =>
        {
            Play.Launch();
            // Clears what the launch printed, so the next check sees only the start's output.
            Play.Output();
            Play.Do("tap StartSprite");
            Assert.Contains("analytics: Event(PLAYSTART)", Play.Output());
            Assert.Equal("0", Play.Label("NowScore"));
            Play.Do("wait 1");
            Assert.True(int.Parse(Play.Label("NowScore")) > 0);
            Play.Until(() => Play.Shown("ScoreNumber"));
            string output = Play.Output();
            Assert.Contains("analytics: Event(PLAYFINISH)", output);
            Assert.Contains("analytics: Event(SCORE, " + Play.Label("ScoreNumber") + ")", output);
            Assert.True(Play.Shown("NewBest"));
            Assert.False(Play.Shown("NowScore"));
            // An untouched run scores exactly 8.
            Assert.Equal(8, int.Parse(Play.Label("ScoreNumber")));
            Play.Quit();
        }, Play.TutorialDone());
    }

    [Fact]
    public void LinedUpTracksPlayNotesAndRaiseTheLevel()
    {
        Sandbox.Run(static () =>
        {
            Play.Launch();
            Play.Do("tap StartSprite");
            Play.Output();
            while (Play.Label("NowLv") == "Lv1") Play.Steer();
            Assert.Equal("Lv2", Play.Label("NowLv"));
            Assert.True(int.Parse(Play.Label("NowScore")) >= 96);
            Assert.True(Regex.Matches(Play.Output(), "play: duijie").Count >= 6);
            Assert.False(Play.Shown("ScoreNumber"));
            Play.Quit();
        }, Play.TutorialDone());
    }

    [Fact]
    public void ShiftingATrackIntoAnObstacleEndsTheRun()
    {
        Sandbox.Run(static () =>
        {
            Play.Launch();
            Play.Do("tap StartSprite");
            PlayerController ball = UnityEngine.Object.FindObjectOfType<PlayerController>();
            int side = 0;
            while (side == 0)
            {
                Play.Steer();
                // Steers until the ball's current track has an obstacle beside it; the next step
                // shifts toward that side.
                side = ObstacleSide(ball.curTrackGameObject);
            }
            GameObject track = ball.curTrackGameObject;
            Play.Output();
            Play.Do(side > 0 ? "right" : "left", "wait 0.1");
            Assert.Contains("analytics: Event(PLAYFINISH)", Play.Output());
            // The run must end while the ball is still less than 7 in z past that track's
            // position.
            Assert.True(ball.transform.position.z < track.transform.position.z + 7);
            Play.Quit();
        }, Play.TutorialDone());
    }

    [Fact]
    public void RestartHomeAndTheFiguresKeptAtTheNextLaunch()
    {
        string dataPath = Play.TutorialDone();
        Sandbox.Run(static () =>
        {
            Play.Launch();
            Play.Do("tap StartSprite");
            Play.Until(() => Play.Shown("RestartButton"));
            Play.Output();
            Play.Do("tap RestartButton");
            Assert.Contains("analytics: Event(PLAYSTART)", Play.Output());
            foreach (string marker in new[] { "LastDeathLineCube", "BestScoreLineCube" })
                Assert.Equal(8f, Assert.Single(Engine.AllObjects, go => go.name.StartsWith(marker)).transform.position.z);
            Assert.Equal("0", Play.Label("NowScore"));
            Play.Until(() => Play.Shown("HomeButton"));
            Assert.False(Play.Shown("NewBest"));
            Play.Do("tap HomeButton");
            // The count is three although this launch starts two runs, so one was already counted
            // in the folder's tutorial launch. Both figures survive the next launch below.
            Assert.Equal("Games played:3", Play.Label("GamePlaysLabel"));
            Assert.Equal("Best:8", Play.Label("BestScoreLabel"));
            Assert.True(Play.Shown("StartSprite"));
            Play.Quit();
        }, dataPath);
        Sandbox.Run(static () =>
        {
            Play.Launch();
            Assert.Equal("Games played:3", Play.Label("GamePlaysLabel"));
            Assert.Equal("Best:8", Play.Label("BestScoreLabel"));
            Play.Quit();
        }, dataPath);
    }
}
