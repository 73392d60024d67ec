/*
 * Checks which language the start screen uses and the order in which song tones play. The first
 * test runs four launches. The first two share one data folder, so the Italian taken at the first
 * launch stays under a German device. Fresh folders take German, and a Dutch device gets the
 * English text. The second test records forty tone steps and requires exactly one song's tone
 * list, repeated from its start, to match them.
 */
using System.Collections.Generic;
using System.Linq;
using LocalModels;
using LocalModels.Bean;
using Xunit;

public class LanguageSongTests
{
    [Fact]
    public void FirstLaunchTakesTheDeviceLanguageAndLaterLaunchesKeepIt()
    {
        string dataPath = Sandbox.NewDataPath();
        Sandbox.Run(static () =>
        {
            Play.Launch();
            Assert.Equal("Tocca per iniziare", Play.Label("startlabel"));
            Assert.Equal("Partite giocate:0", Play.Label("GamePlaysLabel"));
            Play.Quit();
        }, dataPath, "it_IT.UTF-8");
        Sandbox.Run(static () =>
        {
            Play.Launch();
            Assert.Equal("Tocca per iniziare", Play.Label("startlabel"));
            Play.Quit();
        }, dataPath, "de_DE.UTF-8");
        Sandbox.Run(static () =>
        {
            Play.Launch();
            Assert.Equal("Zum Starten tippen", Play.Label("startlabel"));
            Play.Quit();
        }, null, "de_DE.UTF-8");
        Sandbox.Run(static () =>
        {
            Play.Launch();
            Assert.Equal("Tap to start", Play.Label("startlabel"));
            Play.Quit();
        }, null, "nl_NL.UTF-8");
    }

    [Fact]
    public void SongStepsFollowTheSongsTonesAndStartOverAfterTheLast()
    {
        Sandbox.Run(static () =>
        {
            Play.Launch();
            SongDataModule song = Singleton<DataModuleManager>.GetSingleton().GetDataModule<SongDataModule>(DataNames.SONG);
            List<string> played = new List<string>();
            for (int i = 0; i < 40; i++)
            {
                // Each step's tone paths are joined with '+', like the expected strings below;
                // RestCurrentTone is relied on to move to the next step.
                played.Add(string.Join("+", song.GetCurrentTonePath()));
                song.RestCurrentTone();
            }
            LocalModelManager models = Singleton<LocalModelManager>.GetSingleton();
            int matches = 0;
            foreach (Song_songs row in models.GetSong_songsModelInstance().GetAllElements())
            {
                string[] steps = row.tones.Split(',');
                List<string> expected = new List<string>();
                for (int i = 0; i < 40; i++)
                {
                    List<string> paths = new List<string>();
                    // Step i wraps with i % steps.Length, so for a three-step song step 3 is step
                    // 0 again; '|' separates the tones of one step.
                    foreach (string tone in steps[i % steps.Length].Split('|'))
                        paths.Add(models.GetSong_tonesModelInstance().GetElementById(int.Parse(tone)).path);
                    expected.Add(string.Join("+", paths));
                }
                if (expected.SequenceEqual(played)) matches++;
            }
            // Exactly one match means the played order is one song's, and no other song shares
            // those forty steps.
            Assert.Equal(1, matches);
            Play.Quit();
        });
    }
}
