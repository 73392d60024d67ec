/*
 * Plays a full run in the sandbox and checks that the skin pool's road, obstacle and particle
 * colours follow the level. It checks them at launch, as the ball moves from one track piece to
 * the next, a short delay after the level label changes, and again after a restart.
 */
using UnityEngine;
using Xunit;

public class SkinTests
{
    /// <summary>
    /// Parses "#RRGGBB" two hex digits per channel and scales by 255, so "80" gives 128/255 ≈
    /// 0.502; alpha is always 1.
    /// </summary>
    static Color Hex(string text)
    {
        return new Color(System.Convert.ToInt32(text.Substring(1, 2), 16) / 255f,
            System.Convert.ToInt32(text.Substring(3, 2), 16) / 255f, System.Convert.ToInt32(text.Substring(5, 2), 16) / 255f, 1);
    }

    [Fact]
    public void RoadsTakeTheLevelsColoursThroughARunAndBackAfterARestart()
    {
        Sandbox.Run(static () =>
        {
            Play.Launch();
            SkinPool pool = UnityEngine.Object.FindObjectOfType<SkinPool>();
            Assert.Equal(Hex("#3A7BD5"), pool.m_baseRoad.color);
            Assert.Equal(Hex("#9FD3FF"), pool.m_currentRoad.color);
            Play.Do("tap StartSprite");
            PlayerController ball = UnityEngine.Object.FindObjectOfType<PlayerController>();
            GameObject first = ball.curTrackGameObject;
            // Assert.Same compares references, so the track's renderer must hold the pool's own
            // material instance, not a copy.
            Assert.Same(pool.m_currentRoad, first.GetComponent<Renderer>().material);
            while (ball.curTrackGameObject == first) Play.Steer();
            Assert.Same(pool.m_baseRoad, first.GetComponent<Renderer>().material);
            Assert.Same(pool.m_currentRoad, ball.curTrackGameObject.GetComponent<Renderer>().material);
            foreach (GameObject go in Engine.AllObjects)
                if (go.name.StartsWith("Effect_yinfu") || go.name.StartsWith("Effect_Track"))
                    Assert.Equal(Hex("#9FD3FF"), go.GetComponent<ParticleSystem>().startColor);

            while (Play.Label("NowLv") == "Lv1") Play.Steer();
            // Right after the level label moves past "Lv1" the base road still has its old colour;
            // the change only shows after the waits below.
            Assert.NotEqual(Hex("#27AE60"), pool.m_baseRoad.color);
            Play.Do("wait 0.5", "wait 1");
            Assert.Equal(Hex("#27AE60"), pool.m_baseRoad.color);
            Assert.Equal(Hex("#F2994A"), pool.m_obstacle.color);
            Assert.Equal(Hex("#A8F0C6"), pool.m_currentRoad.color);
            Play.Until(() => Play.Shown("RestartButton"));
            Play.Do("tap RestartButton");
            // Restart must put the first level's colours back on the same pool materials.
            Assert.Equal(Hex("#3A7BD5"), pool.m_baseRoad.color);
            Assert.Equal(Hex("#9FD3FF"), pool.m_currentRoad.color);
            Play.Quit();
        }, Play.TutorialDone());
    }
}
