/*
 * Three sandboxed checks of launch behaviour, each launching the game and reading results from
 * Play.Output(), labels or transforms. The first checks the main screen's labels, tappable
 * controls and the analytics start call. The second checks the exact analytics calls for pausing,
 * resuming and quitting. The third checks that the `test` component moves a player along a
 * DOTweenPath once Start is tapped.
 */
using UnityEngine;
using DG.Tweening;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartShowsTheMainScreen()
    {
        Sandbox.Run(static () =>
        {
            Play.Launch();
            Play.Do("show");
            string output = Play.Output();
            Assert.Contains("analytics: StartWithAppKeyAndChannelId(", output);
            Assert.Contains("startlabel: Tap to start", output);
            Assert.Contains("GamePlaysLabel: Games played:0", output);
            Assert.Contains("tappable: StartSprite, AssessBotton, AudioBotton", output);
            Play.Quit();
        });
    }

    [Fact]
    public void PauseResumeAndQuitReachTheAnalytics()
    {
        Sandbox.Run(static () =>
        {
            Play.Launch();
            // Discards the launch output, so the next Output() holds only the lines the pause and
            // quit commands produce.
            Play.Output();
            // The second "pause" gives onResume, so the command toggles between pausing and
            // resuming.
            Play.Do("pause", "pause", "quit");
            Assert.Equal("analytics: onPause()\nanalytics: onResume(YOUR_UMENG_APP_KEY, Android)\nanalytics: onKillProcess()\n",
                Play.Output().Replace("\r", ""));
        });
    }

    [Fact]
    public void TestComponentMovesThePlayerAlongItsPathOnStart()
    {
        Sandbox.Run(static () =>
        {
            Play.Launch();
            GameObject pathObject = new GameObject("path");
            pathObject.transform.position = new Vector3(2, 0, 1);
            DOTweenPath path = pathObject.AddComponent<DOTweenPath>();
            path.wps.Add(new Vector3(2, 0, 1));
            path.wps.Add(new Vector3(2, 0, 5));
            pathObject.AddComponent<test>();
            Play.Do("wait 0.1");
            // The player object sits in a non-public instance field, so it is read by reflection.
            GameObject player = pathObject.GetComponent<test>().GetType().GetField("player",
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(pathObject.GetComponent<test>()) as GameObject;
            Assert.Equal(Vector3.zero, player.transform.position);
            player.GetComponent<DOTweenPath>().wps.Add(new Vector3(-5, 0, 0));
            Play.Do("tap Start", "wait 1");
            // One second after Start the player is partway between the path's waypoints at z 1 and
            // z 5.
            Assert.True(player.transform.position.z > 1 && player.transform.position.z < 5);
            Play.Do("wait 2");
            // After three seconds in total the player rests exactly on the path's last original
            // waypoint.
            Assert.Equal(new Vector3(2, 0, 5), player.transform.position);
            Play.Quit();
        });
    }
}
