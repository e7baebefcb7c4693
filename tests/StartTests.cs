/*
 * Covers launching from the loading scene to the menu, the first run with its tutorial, game over
 * with saving and restarting, and reading the save on the next start. Saved holds non-zero bests
 * and leaves only the cartoon tutorial unseen. The launch test starts scene 0 to watch the loading
 * dots; the others start scene 1 directly. Results are read through Commands.Status, Play.IsOpen
 * and the singletons.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests
{
    const string Saved = "{\"BestMeter\":120.5,\"FirstTimeCartoon\":true,\"FirstTimePixel\":false,\"FirstTimeClassic\":false,\"BestScore\":4321}";

    [Fact]
    public void LaunchShowsTheDotsThenOpensTheMenuWithTheSavedBests()
    {
        Play.Start(scene: 0, save: Saved);
        Play.Wait(0.2f);
        // The dots grow over time: one dot at 0.2 s and two at 0.7 s, while scene 0 is still
        // loaded.
        Assert.Contains("[Loading .]", Commands.Status());
        Play.Wait(0.5f);
        Assert.Contains("[Loading . .]", Commands.Status());
        Assert.Equal(0, PlayerLoop.scene);

        Play.Wait(1.4f);
        // By 2.1 s scene 1 has loaded, showing the menu and the bests read from Saved.
        Assert.Equal(1, PlayerLoop.scene);
        Assert.True(Play.IsOpen("MainMenu"));
        Assert.Equal(4321f, GameControl.instance.BestScore);
        Assert.Equal(120.5f, GameControl.instance.BestMeters);
        Assert.False(GameControl.instance.isFirstTimeClassic);
    }

    [Fact]
    public void PlayDropsTheBlobAndTheFirstRunWaitsForTheTutorial()
    {
        Play.Start();
        Play.Click("Play");
        Assert.False(Play.IsOpen("MainMenu"));
        // Right after Play the blob starts near y 6.7 and lands at 3.2 within 1.5 s.
        Assert.Equal(6.7f, PlayerController.instance.transform.position.y, 1);
        Play.Wait(1.5f);

        Assert.Equal(3.2f, PlayerController.instance.transform.position.y);
        Assert.True(GameControl.instance.isGameStart);
        Assert.True(Play.IsOpen("ClassicTutorial"));
        Assert.True(Play.IsOpen("PlayUI"));
        Play.Wait(2);
        // While the first-run tutorial is open, distance stays at 0 and no pickups or obstacles
        // spawn.
        Assert.Equal(0f, GameControl.instance.meters);
        Assert.Equal(0, Play.Count("Bubble") + Play.Count("Oil") + Play.Count("Star") + Play.Count("Crack"));

        Play.Click("TutorOK");
        Play.Wait(2);
        Assert.False(Play.IsOpen("ClassicTutorial"));
        // Once the tutorial closes the run moves: the speed is 3.5, meters and score rise, and
        // bubbles spawn.
        Assert.Equal(3.5f, GameControl.instance.scrollspeed);
        Assert.True(GameControl.instance.meters > 0);
        Assert.True(GameControl.instance.score > 0);
        Assert.True(Play.Count("Bubble") > 0);
    }

    [Fact]
    public void GameOverSavesTheBestsShowsThemAndRestartsOrGoesBack()
    {
        Play.Start(save: Saved);
        Play.StartRun();
        // The banner is hidden during play and shown at game over.
        Assert.False(AdManager.instance.isBannerShown);
        GameControl.instance.score = 5000;
        GameControl.instance.meters = 130;
        PlayerController.instance.Hp = 0;
        Play.Wait(0.1f);

        Assert.False(GameControl.instance.isGameStart);
        Assert.True(Play.IsOpen("GameOver"));
        Assert.False(Play.IsOpen("PlayUI"));
        Assert.True(AdManager.instance.isBannerShown);
        // Score 5000 and 130 m beat the saved 4321 and 120.5, so both become the new bests and the
        // file gets the new score.
        Assert.Contains("[Score 5000] [Meters 130 m] [BestScore 5000] [BestMeters 130 m]", Commands.Status());
        Assert.Contains("\"BestScore\":5000", File.ReadAllText(Play.SaveFile));

        Play.Click("Restart");
        Play.Wait(1.5f);
        Assert.True(GameControl.instance.isGameStart);
        Assert.False(Play.IsOpen("GameOver"));
        Assert.False(AdManager.instance.isBannerShown);

        PlayerController.instance.Hp = 0;
        Play.Wait(0.1f);
        Play.Click("Menu");
        Assert.True(Play.IsOpen("MainMenu"));
        Assert.False(Play.IsOpen("GameOver"));
        // Going back to the menu restores HP to 100 and keeps the best score.
        Assert.Equal(100f, PlayerController.instance.Hp);
        Assert.Equal(5000f, GameControl.instance.BestScore);
    }

    [Fact]
    public void TheNextStartReadsTheRecordsAndSkipsTheSeenTutorial()
    {
        Play.Start();
        Play.StartRun();
        Play.Wait(3);
        PlayerController.instance.Hp = 0;
        Play.Wait(0.1f);
        float best = GameControl.instance.BestMeters;
        Assert.True(best > 0);

        // keepSave reuses the folder, so the second start reads the record and tutorial flag
        // written by the first run.
        Play.Start(keepSave: true);
        Assert.Equal(best, GameControl.instance.BestMeters);
        Play.Click("Play");
        Play.Wait(1.5f);
        Assert.False(GameControl.instance.isTutoring);
        Assert.False(Play.IsOpen("ClassicTutorial"));
    }

    [Theory]
    [InlineData("{\"BestScore\":")]
    [InlineData("")]
    public void AMalformedOrEmptySaveLeavesTheDefaults(string save)
    {
        // A truncated JSON or an empty file leaves the defaults: best score 0 and the first-time
        // flags still true.
        Play.Start(save: save);
        Assert.Equal(0f, GameControl.instance.BestScore);
        Assert.True(GameControl.instance.isFirstTimeClassic);
        Assert.True(GameControl.instance.isFirstTimePixel);
    }

    [Fact]
    public void CreditsAndHowToOpenAndCloseFromTheMenu()
    {
        Play.Start();
        Play.Click("Credits");
        Assert.True(Play.IsOpen("Credits"));
        Play.Click("CreditsBack");
        Assert.False(Play.IsOpen("Credits"));

        Play.Click("HowTo");
        Assert.True(Play.IsOpen("HowToPlay"));
        Assert.True(GameControl.instance.isTutoring);
        Play.Click("HowToBack");
        Assert.False(Play.IsOpen("HowToPlay"));
        Assert.False(GameControl.instance.isTutoring);

        // Commands.Run returns a message for an unknown button or command, and the menu stays
        // open.
        Assert.Equal("no button Jump", Commands.Run("click Jump"));
        Assert.Equal("unknown command: dance", Commands.Run("dance"));
        Assert.True(Play.IsOpen("MainMenu"));
    }
}
