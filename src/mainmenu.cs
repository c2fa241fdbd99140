/*
 * Main menu that starts the Heyzap SDK, fetches an incentivized ad, applies the saved Sound
 * setting, and hides the consent panel once it has been accepted. Play shows a ready interstitial
 * and loads the next scene in build order. Escape shows a Chartboost interstitial with the exit
 * prompt, whose yes button quits the app.
 */
using ChartboostSDK;
using UnityEngine;
using Heyzap;
using UnityEngine.SceneManagement;

public class mainmenu : MonoBehaviour
{
    public GameObject settingsDia, musicoff, musicon, ExitMenu, HyzapPaneloff;
    private bool isGdprConsentGiven;
    // Use this for initialization
    void Start()
    {
        Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
        Heyzap.HZIncentivizedAd.Fetch();
        if (PlayerPrefs.GetString("btnfalse1") == "btnfalse")
        {
            HyzapPaneloff.SetActive(false);
        }
        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }
        // musicoff is the toggle shown while sound is on and musicon the one shown while it is
        // off, matching musicOnn and musicOfff; an unset key reads as 0.
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            AudioListener.volume = 1;
            musicoff.SetActive(true);
            musicon.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioListener.volume = 0;
            musicoff.SetActive(false);
            musicon.SetActive(true);
        }

    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Chartboost.showInterstitial(CBLocation.Default);
            ExitMenu.SetActive(true);
        }

    }
    public void Play()
    {
        if (Heyzap.HZInterstitialAd.IsAvailable())
        {
            Heyzap.HZInterstitialAd.Show();
        }

        Invoke("start", 0f);
    }
    public void yes()
    {
        Application.Quit();
    }
    public void no()
    {
        ExitMenu.SetActive(false);
    }

    void start()
    {
        // The target is the scene one build index after the menu.
        Application.LoadLevel(Application.loadedLevel + 1);
    }
    public void more()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
    public void rate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.fightinggame");
    }
    public void privacypolicy()
    {
        Application.OpenURL("https://docs.example/privacy-policy");
    }
    public void quit()
    {
        Application.Quit();
    }
    public void settings()
    {
        settingsDia.SetActive(true);
    }
    /// <summary>
    /// Every screen reads Sound in Start to set the listener volume.
    /// </summary>
    public void musicOnn()
    {
        PlayerPrefs.SetInt("Sound", 1);
        musicoff.SetActive(true);
        musicon.SetActive(false);
        AudioListener.volume = 1;
    }
    public void musicOfff()
    {
        PlayerPrefs.SetInt("Sound", 0);
        musicoff.SetActive(false);
        musicon.SetActive(true);
        AudioListener.volume = 0;
    }
    public void settingclose()
    {
        settingsDia.SetActive(false);
    }
    public void Panelyes()
    {
        HyzapPaneloff.SetActive(false);
        // Only acceptance stores the marker that Start checks, so after Panelno the panel appears
        // again on the next launch.
        PlayerPrefs.SetString("btnfalse1", "btnfalse");
        isGdprConsentGiven = true;
        HeyzapAds.SetGdprConsent(isGdprConsentGiven);
    }

    public void Panelno()
    {
        // Either answer is passed to Heyzap as the GDPR consent flag.
        isGdprConsentGiven = false;
        HeyzapAds.SetGdprConsent(isGdprConsentGiven);
        HyzapPaneloff.SetActive(false);
    }
}
