/*
 * Checks the MainMenu scene through calls on its mainmenu object: start-up from the saved Sound
 * and consent keys, the sound buttons, the consent panel, the Escape exit prompt, Play, settings
 * and the three link buttons. Results are read from printed lines, shown objects, PlayerPrefs and
 * AudioListener.volume.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : Play
{
    [Fact]
    public void StartStartsAdsAndFollowsSavedSoundAndConsent()
    {
        // Empty prefs leave sound off at volume 0 with musicon offered and the consent panel up;
        // Sound 1 and a btnfalse1 entry turn all three around.
        Assert.Contains("Heyzap: started", Run("MainMenu"));
        Assert.True(Shown("HyzapPaneloff"));
        Assert.True(Shown("musicon"));
        Assert.False(Shown("musicoff"));
        Assert.Equal(0, AudioListener.volume);

        PlayerPrefs.SetInt("Sound", 1);
        PlayerPrefs.SetString("btnfalse1", "btnfalse");
        Run("MainMenu");
        Assert.False(Shown("HyzapPaneloff"));
        Assert.True(Shown("musicoff"));
        Assert.False(Shown("musicon"));
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void SoundButtonsSaveSwapAndSetTheVolume()
    {
        Run("MainMenu", "call mainmenu.musicOnn");
        // Reopening the scene shows musicOnn's Sound 1 was saved and is read back as volume 1.
        Run("MainMenu");
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.True(Shown("musicoff"));
        Assert.Equal(1, AudioListener.volume);

        Run(null, "call mainmenu.musicOfff");
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.True(Shown("musicon"));
        Assert.False(Shown("musicoff"));
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void ConsentIsKeptOnlyWhenGiven()
    {
        // Refusing hides the panel only for this visit, so reopening shows it again; accepting
        // keeps it hidden on the next visit.
        Assert.Contains("GDPR consent False", Run("MainMenu", "call mainmenu.Panelno"));
        Assert.False(Shown("HyzapPaneloff"));
        Run("MainMenu");
        Assert.True(Shown("HyzapPaneloff"));

        Assert.Contains("GDPR consent True", Run(null, "call mainmenu.Panelyes"));
        Run("MainMenu");
        Assert.False(Shown("HyzapPaneloff"));
    }

    [Fact]
    public void EscapeOpensTheExitPromptWhichClosesOrQuits()
    {
        Assert.Contains("Chartboost: interstitial at Default", Run("MainMenu", "key Escape"));
        Assert.True(Shown("ExitMenu"));
        // no closes the prompt without quitting; yes and the quit button both set Engine.quit.
        Run(null, "call mainmenu.no");
        Assert.False(Shown("ExitMenu"));
        Assert.False(Engine.quit);
        Run(null, "call mainmenu.yes");
        Assert.True(Engine.quit);
        Run("MainMenu", "call mainmenu.quit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void PlayShowsAnAdAndOpensCharacterSelection()
    {
        Assert.Contains("Heyzap: interstitial shown", Run("MainMenu", "call mainmenu.Play"));
        Assert.Equal("CharacterSelection", Scene);
    }

    [Fact]
    public void SettingsDialogOpensAndCloses()
    {
        Run("MainMenu", "call mainmenu.settings");
        Assert.True(Shown("settingsDia"));
        Run(null, "call mainmenu.settingclose");
        Assert.False(Shown("settingsDia"));
    }

    [Fact]
    public void LinksOpenTheirAddresses()
    {
        // Each of the three link buttons prints one OpenURL line.
        string output = Run("MainMenu", "call mainmenu.more", "call mainmenu.rate", "call mainmenu.privacypolicy");
        Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=Example+Studio", output);
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.fightinggame", output);
        Assert.Contains("OpenURL: https://docs.example/privacy-policy", output);
    }
}
