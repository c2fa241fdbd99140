/*
 * Opens the fight scene Game1 with Play's commands and checks pause, restart and the exit buttons,
 * the fader, the round banner and markers, the win and loss dialogs, the camera, and a whole fight
 * entered from FightSelection. Round progress lives in the PlayerPrefs keys RoundsComplete and
 * RoundsFail, so the values set before Run decide what the screen shows. Each test that expects an
 * interstitial line calls HeyzapAds.Start first.
 */
using Heyzap;
using UnityEngine;
using Xunit;

public class FightTests : Play
{
    [Fact]
    public void PauseStopsScaledTimeUntilResume()
    {
        HeyzapAds.Start("test", HeyzapAds.FLAG_NO_OPTIONS);
        Assert.Contains("Heyzap: interstitial shown", Run("Game1", "call GamePlay.pause", "wait 4"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("pauseDia"));
        // wait 4 is past the banner's three seconds, so Round1 still showing proves the zero time
        // scale froze it.
        Assert.True(Shown("Round1"));

        // At time scale 1 again, three more seconds reach the banner's deadline, so it hides along
        // with the dialog.
        Run(null, "call GamePlay.resume", "wait 3");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("pauseDia"));
        Assert.False(Shown("Round1"));
    }

    [Fact]
    public void RestartReloadsTheRoundWithThePauseDialogHidden()
    {
        Run("Game1", "call GamePlay.pause");
        // Find returns the last object with the name, so keeping this one lets NotSame prove
        // restart replaced it with a fresh one.
        var before = Find("GamePlay");
        Run(null, "call GamePlay.restart");
        Assert.Equal("Game1", Scene);
        Assert.NotSame(before, Find("GamePlay"));
        Assert.False(Shown("pauseDia"));
        Assert.Equal(1, Time.timeScale);
    }

    [Theory]
    [InlineData("call GamePlay.charctrSelect", "CharacterSelection")]
    [InlineData("call GamePlay.fightSelection", "FightSelection")]
    [InlineData("key Escape", "FightSelection")]
    public void ExitsLoadTheirScreens(string command, string scene)
    {
        // Escape leaves to the same screen as the fightSelection button.
        Run("Game1", command);
        Assert.Equal(scene, Scene);
    }

    [Fact]
    public void FaderFadesAfterItsDelayOverItsDuration()
    {
        Run("Game1");
        var group = Find("fader").GetComponent<CanvasGroup>();
        // Both times are 0.5 s, so the fade-out runs from 0.5 s to 1.0 s: alpha is still 1 at 0.4
        // s, partway at 0.7 s and 0 at 1.1 s.
        Find("fader").GetComponent<UIFader>().Fade(UIFader.FADE.FadeOut, 0.5f, 0.5f);
        Run(null, "wait 0.4");
        Assert.Equal(1, group.alpha);
        Run(null, "wait 0.3");
        Assert.InRange(group.alpha, 0.1f, 0.9f);
        Run(null, "wait 0.4");
        Assert.Equal(0, group.alpha);
        // One of the two times is 0, so this fade-in ends by 0.5 s and 0.6 s is enough.
        Find("fader").GetComponent<UIFader>().Fade(UIFader.FADE.FadeIn, 0.5f, 0);
        Run(null, "wait 0.6");
        Assert.Equal(1, group.alpha);
    }

    [Theory]
    [InlineData(0, 0, "Round1", false, false)]
    [InlineData(1, 0, "Round2", true, false)]
    [InlineData(0, 1, "Round2", false, true)]
    [InlineData(1, 1, "FinalRound", true, true)]
    public void RoundScreenFollowsTheSavedRounds(int fails, int wins, string banner, bool lost, bool won)
    {
        PlayerPrefs.SetInt("RoundsFail", fails);
        PlayerPrefs.SetInt("RoundsComplete", wins);
        Run("Game1");
        // The banner follows the rounds played, fails plus wins: 0 gives Round1, 1 gives Round2, 2
        // gives FinalRound; ER[0] marks the lost round and PR[0] the won one.
        Assert.True(Shown(banner));
        Assert.Equal(lost, Shown("ER[0]"));
        Assert.Equal(won, Shown("PR[0]"));
        Assert.False(Shown("ER[1]") || Shown("PR[1]"));
    }

    [Fact]
    public void RoundBannerHidesAfterThreeSeconds()
    {
        Run("Game1", "wait 2.8");
        Assert.True(Shown("Round1"));
        Run(null, "wait 0.2");
        Assert.False(Shown("Round1"));
    }

    [Fact]
    public void WinsShowTheirDialogsAndTheSecondOpensTheNextFightWithCoins()
    {
        PlayerPrefs.SetInt("CurrentLevels", 3);
        PlayerPrefs.SetInt("LevelOpens", 2);
        Run("Game1", "on LevelComplete");
        var dialog = Find("LevelComplete");
        Assert.True(Shown("CompDia[0]"));
        Assert.False(Shown("CompDia[1]"));
        Assert.Equal(1, PlayerPrefs.GetInt("RoundsComplete"));

        Run(null, "call GamePlay.restart");
        // The dialog object outlives the restart, and Single below shows the second win reuses it
        // rather than adding another.
        Assert.Contains(dialog, Engine.objects);
        HeyzapAds.Start("test", HeyzapAds.FLAG_NO_OPTIONS);
        Assert.Contains("Heyzap: interstitial shown", Run(null, "on LevelComplete"));
        Assert.True(Shown("CompDia[1]"));
        Assert.Single(Engine.objects, o => o.name == "LevelComplete");
        // 4 is CurrentLevels 3 plus one; the second win also pays 300 coins.
        Assert.Equal(4, PlayerPrefs.GetInt("LevelOpens"));
        Assert.Equal(300, PlayerPrefs.GetInt("TotalCoins"));

        PlayerPrefs.SetInt("LevelOpens", 9);
        Run("Game1", "on LevelComplete");
        // With LevelOpens already 9 the value is kept, while the win still adds 300, giving 600.
        Assert.Equal(9, PlayerPrefs.GetInt("LevelOpens"));
        Assert.Equal(600, PlayerPrefs.GetInt("TotalCoins"));
    }

    [Fact]
    public void LossesShowTheFirstAndSecondDialogsAndCountOn()
    {
        Run("Game1", "on LevelFail");
        var dialog = Find("LevelFail");
        Assert.True(Shown("LoseDia[0]"));
        Assert.False(Shown("LoseDia[1]"));
        Assert.Equal(1, PlayerPrefs.GetInt("RoundsFail"));

        Run(null, "call GamePlay.restart");
        Assert.Contains(dialog, Engine.objects);
        HeyzapAds.Start("test", HeyzapAds.FLAG_NO_OPTIONS);
        Assert.Contains("Heyzap: interstitial shown", Run(null, "on LevelFail"));
        Assert.True(Shown("LoseDia[1]"));
        Assert.Single(Engine.objects, o => o.name == "LevelFail");
        Assert.False(Shown("LoseDia[0]"));

        // A third loss, with RoundsFail at 2, shows neither dialog but still counts on to 3.
        Run("Game1", "on LevelFail");
        Assert.False(Shown("LoseDia[0]") || Shown("LoseDia[1]"));
        Assert.Equal(3, PlayerPrefs.GetInt("RoundsFail"));
    }

    [Fact]
    public void StaticVarClearsRoundProgressWhenItWakes()
    {
        PlayerPrefs.SetInt("RoundsComplete", 1);
        PlayerPrefs.SetInt("RoundsFail", 1);
        staticVar.fail = staticVar.isPR1 = true;
        staticVar.RoundsFail = 1;
        // Opening MainMenu wakes staticVar, which must zero both saved counts and its own static
        // fields set above.
        Run("MainMenu");
        Assert.Equal(0, PlayerPrefs.GetInt("RoundsComplete") + PlayerPrefs.GetInt("RoundsFail") + staticVar.RoundsFail);
        Assert.False(staticVar.fail || staticVar.isPR1);
    }

    [Fact]
    public void CameraFacesThePlayer()
    {
        Run("Game1");
        Find("Player").transform.position = new Vector3(-10, 3, -6);
        Run(null, "wait 0.1");
        // (0, 270, 0) from the stub's LookAt means the player lies straight along −x from the
        // camera and level with it.
        Assert.Equal(new Vector3(0, 270, 0).ToString(), Find("Camera").transform.eulerAngles.ToString());
    }

    [Fact]
    public void ARoundWonTwiceOpensTheNextFight()
    {
        Run("FightSelection", "call fightSelection.Select");
        Assert.True(Shown("Round1"));
        // After the first win, restarting through the dialog's GamePlay gives Round2 with one won
        // marker and the dialog hidden.
        Run(null, "on LevelComplete", "call LevelComplete/GamePlay.restart", "wait 0.5");
        Assert.True(Shown("Round2") && Shown("PR[0]"));
        Assert.False(Shown("LevelComplete"));
        Run(null, "on LevelComplete", "call LevelComplete/GamePlay.fightSelection", "wait 0.1");
        Assert.Equal("FightSelection", Scene);
        // LockImages[1] hidden shows the next fight opened, and the two won rounds paid 300 coins
        // in total.
        Assert.False(Shown("LockImages[1]"));
        Assert.Equal(300, PlayerPrefs.GetInt("TotalCoins"));
        Assert.DoesNotContain(Engine.objects, o => o.activeInHierarchy && o.name == "LevelComplete");
    }
}
