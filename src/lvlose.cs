/*
 * Lose dialog that survives scene loads and keeps only its newest copy. Each enable picks a dialog
 * by the RoundsFail counter: 0 gives the first, and 1 gives the second, shown after an
 * interstitial if one is ready.
 */
using UnityEngine;

public class lvlose : MonoBehaviour
{
    public GameObject[] LoseDia;
    static lvlose kept;

    void Awake()
    {
        // Only the newest dialog is kept across loads: the one kept from an earlier round goes.
        if (kept != null)
        {
            Destroy(kept.gameObject);
        }
        kept = this;
        DontDestroyOnLoad(gameObject);
    }

    void OnEnable()
    {

        if (PlayerPrefs.GetInt("RoundsFail") < PlayerPrefs.GetInt("RoundsFail") + 1)
        {
            print("Rounds Fail:" + PlayerPrefs.GetInt("RoundsFail"));
            if (PlayerPrefs.GetInt("RoundsFail") == 0)
            {
                print("Rounds Fail:" + PlayerPrefs.GetInt("RoundsFail"));
                LoseDia[0].SetActive(true);

            }

            if (PlayerPrefs.GetInt("RoundsFail") == 1)
            {
                if (Heyzap.HZInterstitialAd.IsAvailable())
                {
                    Heyzap.HZInterstitialAd.Show();
                }
                print("Rounds Fail:" + PlayerPrefs.GetInt("RoundsFail"));
                LoseDia[1].SetActive(true);

            }
        }
        // The counter rises on every enable, so from 2 onward this method chooses no dialog.
        PlayerPrefs.SetInt("RoundsFail", PlayerPrefs.GetInt("RoundsFail") + 1);
    }

    void Start()
    {

    }
}
