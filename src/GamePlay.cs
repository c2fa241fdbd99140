/*
 * Drives the in-game pause and exit buttons. pause shows a Heyzap interstitial if one is ready,
 * then freezes time and opens pauseDia, and resume or restart unfreeze it. Escape does the same as
 * the fightSelection button: it loads the FightSelection scene, starts a fade-out on fader and
 * schedules HomeDiaOff to destroy the ui object a tenth of a second later.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour
{
    public GameObject pauseDia, touchControl, HUD, ui;
    public UIFader fader;
    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {


        if (Input.GetKeyDown(KeyCode.Escape))
        {
            fightSelection();
        }

    }


    public void pause()
    {
        if (Heyzap.HZInterstitialAd.IsAvailable())
        {
            Heyzap.HZInterstitialAd.Show();
        }
        // At timeScale 0, time-based updates stop. resume(), restart() and the selection screens'
        // Start set it back to 1.
        Time.timeScale = 0;
        pauseDia.SetActive(true);

    }

    public void restart()
    {
        // Unfreezing before the reload keeps Game1 from opening at timeScale 0 after a pause.
        Time.timeScale = 1;
        UnityEngine.SceneManagement.SceneManager.LoadScene("Game1");
        Invoke("DiaOff", 0.5f);
    }
    void DiaOff()
    {
        pauseDia.SetActive(false);
    }
    public void resume()
    {
        Time.timeScale = 1;
        pauseDia.SetActive(false);


    }
    public void charctrSelect()
    {

        UnityEngine.SceneManagement.SceneManager.LoadScene("CharacterSelection");     
      fader.Fade(UIFader.FADE.FadeOut, 0.5f, 0.5f);
        Invoke("HomeDiaOff", 0.1f);
    }
    public void fightSelection()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("FightSelection");        fader.Fade(UIFader.FADE.FadeOut, 0.5f, 0.5f);
        Invoke("HomeDiaOff", 0.1f);
    }
    void HomeDiaOff()
    {
        Destroy(ui);
    }
}
