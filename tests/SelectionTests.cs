/*
 * Checks the three selection screens: CharacterSelection through vehicleSelection, FightSelection
 * through fightSelection, and LevelSelection. The first two share browsing and unlocking, so
 * theories run the same steps with each screen's object, saved key and last index. Items are found
 * by names such as Vehicles[i], LockImages[i] and Canvas1; coins are kept in TotalCoins and each
 * bought item in its own key.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SelectionTests : Play
{
    [Theory]
    [InlineData("CharacterSelection", "vehicleSelection", "VehicleNo", 3)]
    [InlineData("FightSelection", "fightSelection", "CharNo", 9)]
    public void BrowsingShowsOneAtATimeAndWrapsAtBothEnds(string scene, string screen, string key, int last)
    {
        Run(scene, $"call {screen}.next");
        Assert.True(Shown("Vehicles[1]"));
        Assert.False(Shown("Vehicles[0]"));
        Assert.Equal(1, PlayerPrefs.GetInt(key));

        // From index 1, two Previous go to 0 and then wrap to the last (3 for vehicles, 9 for
        // fights); next from there wraps back to 0, and the saved key follows each step.
        Run(null, $"call {screen}.Previous", $"call {screen}.Previous");
        Assert.True(Shown($"Vehicles[{last}]"));
        Assert.False(Shown("Vehicles[0]"));
        Assert.Equal(last, PlayerPrefs.GetInt(key));

        Run(null, $"call {screen}.next");
        Assert.True(Shown("Vehicles[0]"));
        Assert.False(Shown($"Vehicles[{last}]"));
        Assert.Equal(0, PlayerPrefs.GetInt(key));
    }

    [Theory]
    [InlineData("CharacterSelection", "vehicleSelection", "canvas1")]
    [InlineData("FightSelection", "fightSelection", "canvass1")]
    public void UnlockBuysWhenThePriceIsBelowTheCoins(string scene, string screen, string bought)
    {
        PlayerPrefs.SetInt("TotalCoins", 100);
        // With 100 coins item 1 is refused; getmorecoins raises the coins to 200 and the buy
        // leaves 100, so the price is 100 and must be below the coins.
        Run(scene, $"call {screen}.next", $"call {screen}.unlock");
        Assert.True(Shown("insufficientDia"));
        Assert.Equal(100, PlayerPrefs.GetInt("TotalCoins"));
        Run(null, $"call {screen}.close");
        Assert.False(Shown("insufficientDia"));

        Run(null, $"call {screen}.unlock", $"call {screen}.getmorecoins");
        Assert.False(Shown("insufficientDia"));
        Assert.Equal("200", Find("txtCoins").GetComponent<Text>().text);
        Run(null, $"call {screen}.unlock");
        Assert.False(Shown("Canvas1"));
        Assert.Equal(1, PlayerPrefs.GetInt(bought));
        Assert.Equal("100", Find("txtCoins").GetComponent<Text>().text);

        PlayerPrefs.SetInt("TotalCoins", 1000);
        // After a reload Canvas1 stays unlocked, and these further unlocks with 1000 coins only
        // show the insufficient dialog and spend nothing.
        Run(scene, $"call {screen}.next", $"call {screen}.unlock");
        Assert.False(Shown("Canvas1"));
        Assert.True(Shown("insufficientDia"));
        Run(null, $"call {screen}.close", $"call {screen}.Previous", $"call {screen}.unlock");
        Assert.True(Shown("insufficientDia"));
        Assert.Equal(1000, PlayerPrefs.GetInt("TotalCoins"));
    }

    [Fact]
    public void CharacterScreenLeavesForwardAndBack()
    {
        // Select saves the browsed index in VehicleNo and opens LevelSelection; Back and Escape
        // both return to MainMenu.
        Run("CharacterSelection", "call vehicleSelection.next", "call vehicleSelection.Select");
        Assert.Equal("LevelSelection", Scene);
        Assert.Equal(1, PlayerPrefs.GetInt("VehicleNo"));
        Run("CharacterSelection", "call vehicleSelection.Back");
        Assert.Equal("MainMenu", Scene);
        Run("CharacterSelection", "key Escape");
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void CharacterScreenSetsTheSavedVolume()
    {
        PlayerPrefs.SetInt("Sound", 1);
        AudioListener.volume = 0;
        Run("CharacterSelection");
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void LevelLocksOpenAsFarAsLevelOpensAndNoFurtherThanTen()
    {
        Run("LevelSelection");
        Assert.Equal(1, PlayerPrefs.GetInt("LevelOpens"));
        Assert.False(Shown("LockImages[0]"));
        Assert.True(Shown("LockImages[1]"));

        PlayerPrefs.SetInt("LevelOpens", 12);
        // 12 is past the ten lock images, indices 0 to 9; the screen must open without printing an
        // exception and unlock the last one.
        Assert.DoesNotContain("Exception", Run("LevelSelection"));
        Assert.False(Shown("LockImages[9]"));
    }

    [Fact]
    public void LevelPagesShowOnlyTheButtonsThatLeadSomewhere()
    {
        Run("LevelSelection");
        Assert.True(Shown("btnNxt"));
        Assert.False(Shown("btnPre"));
        // After two clicks the second page shows with only btnPre; one click back returns to the
        // first page and hides btnPre.
        Run(null, "call LevelSelection.NextButtonClick", "call LevelSelection.NextButtonClick");
        Assert.True(Shown("Level[1]"));
        Assert.False(Shown("Level[0]"));
        Assert.False(Shown("btnNxt"));
        Assert.True(Shown("btnPre"));
        Run(null, "call LevelSelection.PreviousButtonClick");
        Assert.True(Shown("Level[0]"));
        Assert.False(Shown("Level[1]"));
        Assert.False(Shown("btnPre"));
    }

    [Fact]
    public void ChoosingALevelFillsTheBarAndOpensItsScene()
    {
        // Levels 3 saves 3 as LevelNo and CurrentLevels; the bar is partly filled at 0.1 s and the
        // scene named 3 is open by 0.3 s.
        Run("LevelSelection", "call LevelSelection.Levels 3", "wait 0.1");
        Assert.Equal(3, LevelSelection.LevelNo);
        Assert.Equal(3, PlayerPrefs.GetInt("CurrentLevels"));
        Assert.True(Shown("Loading"));
        float fill = Find("LoadBar").GetComponent<Image>().fillAmount;
        Assert.InRange(fill, 0.1f, 0.8f);
        Run(null, "wait 0.2");
        Assert.Equal("3", Scene);
    }

    [Fact]
    public void LevelScreenGoesBack()
    {
        Run("LevelSelection", "call LevelSelection.Backbtn");
        Assert.Equal("CharacterSelection", Scene);
        Run("LevelSelection", "key Escape");
        Assert.Equal("CharacterSelection", Scene);
    }

    [Fact]
    public void FightScreenStartsWithOpenFightsTheChosenFighterAndBoughtOpponents()
    {
        Run("FightSelection");
        Assert.Equal(1, PlayerPrefs.GetInt("LevelOpens"));
        Assert.False(Shown("LockImages[0]"));
        Assert.True(Shown("LockImages[1]"));
        Assert.True(Shown("Players[0]"));

        // LevelOpens 3 unlocks the first three fights; VehicleNo 2 shows Players[2] instead of
        // Players[0], and canvass4 set to 1 hides Canvas4 while Canvas3 stays.
        PlayerPrefs.SetInt("LevelOpens", 3);
        PlayerPrefs.SetInt("VehicleNo", 2);
        PlayerPrefs.SetInt("canvass4", 1);
        Run("FightSelection");
        Assert.False(Shown("LockImages[2]"));
        Assert.True(Shown("LockImages[3]"));
        Assert.True(Shown("Players[2]"));
        Assert.False(Shown("Players[0]"));
        Assert.False(Shown("Canvas4"));
        Assert.True(Shown("Canvas3"));
    }

    [Fact]
    public void FightSelectClearsRoundsAndOpensTheFightAndBackLeaves()
    {
        PlayerPrefs.SetInt("RoundsComplete", 1);
        staticVar.RoundsComplete = 1;
        // Two next from 0 choose index 2, saved as CharNo, and CurrentLevels becomes 3, one more;
        // Select also clears RoundsComplete in prefs and in staticVar.
        Run("FightSelection", "call fightSelection.next", "call fightSelection.next", "call fightSelection.Select");
        Assert.Equal("Game1", Scene);
        Assert.Equal(0, PlayerPrefs.GetInt("RoundsComplete"));
        Assert.Equal(0, staticVar.RoundsComplete);
        Assert.Equal(3, PlayerPrefs.GetInt("CurrentLevels"));
        Assert.Equal(2, PlayerPrefs.GetInt("CharNo"));

        Run("FightSelection", "call fightSelection.Back");
        Assert.Equal("LevelSelection", Scene);
        Run("FightSelection", "key Escape");
        Assert.Equal("LevelSelection", Scene);
    }

    [Fact]
    public void VehiclesAndTyresTurnAndTheLookAtFacesThePlayer()
    {
        Run("CharacterSelection");
        float turn = Find("Vehicles[0]").transform.eulerAngles.y, tyre = Find("Vehicles[0].tyre").transform.eulerAngles.z;
        Find("Player").transform.position = new Vector3(13, 2, -4);
        Run(null, "wait 1");
        // Expected changes are 60 steps of 0.3 degrees, 18 in all, and 60 steps of −5, −300, for
        // the tyre; adding 360 before % 360 keeps it positive.
        Assert.Equal(turn + 0.3f * 60, Find("Vehicles[0]").transform.eulerAngles.y, 2);
        Assert.Equal((tyre - 5 * 60 + 360) % 360, Find("Vehicles[0].tyre").transform.eulerAngles.z, 2);
        // Player at (13, 2, −4): (0, 90, 0) means the look-at object ends up facing +x and level
        // with the player.
        Assert.Equal(new Vector3(0, 90, 0).ToString(), Find("VehicleSelectionLookAt").transform.eulerAngles.ToString());
    }
}
