using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the program as the start does: Host.Start, then typed commands; reads labels and the printed output.
/// </summary>
static class Play
{
    public static Host Host;
    static StringWriter s_output;

    public static void Launch()
    {
        s_output = new StringWriter();
        Console.SetOut(s_output);
        Host = Host.Start();
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands) Host.Command(command);
    }

    // What has been printed since the last call.
    public static string Output()
    {
        string text = s_output.ToString();
        s_output.GetStringBuilder().Clear();
        return text;
    }

    public static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    public static string Label(string name)
    {
        GameObject go = GameObject.Find(name);
        return go == null ? null : go.GetComponent<UILabel>().text;
    }

    // Frames until the condition holds, at most the seconds given.
    public static void Until(Func<bool> condition, float seconds = 10f)
    {
        for (float waited = 0; !condition(); waited += 0.1f)
        {
            Assert.True(waited < seconds, "timed out");
            Do("wait 0.1");
        }
    }

    // The tutorial on to its confirm view, tapping each button it shows.
    public static void Tutorial()
    {
        while (!Shown("startGameButton"))
        {
            Until(() => Shown("LeftBotton") || Shown("RightButton") || Shown("startGameButton"));
            if (!Shown("startGameButton")) Do(Shown("LeftBotton") ? "tap LeftBotton" : "tap RightButton");
        }
    }

    // A data folder where the tutorial is done: run to its confirm view, then its start button.
    public static string TutorialDone()
    {
        string dataPath = Sandbox.NewDataPath();
        Sandbox.Run(static () =>
        {
            Launch();
            Do("tap StartSprite");
            Tutorial();
            Do("tap startGameButton");
            Quit();
        }, dataPath);
        return dataPath;
    }

    // One frame of play, tapping the side that lines the ball's track up with the next one (the tracks are straight,
    // so the track's end is where the ball is across it).
    public static void Steer()
    {
        PlayerController ball = UnityEngine.Object.FindObjectOfType<PlayerController>();
        float gap = GameController.Builder().m_mapController.GetNextTrackFirstPoint().x
            - (ball.curTrackGameObject.transform.localPosition.x + ball.transform.localPosition.x);
        Do(gap > 0.5f ? "right" : gap < -0.5f ? "left" : "wait 0.05");
    }

    public static void Quit()
    {
        Do("quit");
        Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
        Assert.Empty(Engine.Exceptions);
    }
}
