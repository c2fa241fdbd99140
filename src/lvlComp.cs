/*
 * Level-complete dialog that survives scene loads, with the static kept reference letting only the
 * newest copy live. Each enable reads RoundsComplete. At 0 it shows the first dialog and sets the
 * counter to 1. At 1 it shows an interstitial if one is ready, shows the second dialog, unlocks
 * the next level and adds 300 coins.
 */
using UnityEngine;

public class lvlComp : MonoBehaviour
{
    public GameObject[] CompDia;

    static lvlComp kept;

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
      
        print(PlayerPrefs.GetInt("RoundsComplete"));
        if (PlayerPrefs.GetInt("RoundsComplete") == 0)
        {
            
            print("Rounds Complete:" + PlayerPrefs.GetInt("RoundsComplete"));
            CompDia[0].SetActive(true);
            PlayerPrefs.SetInt("RoundsComplete", PlayerPrefs.GetInt("RoundsComplete") + 1);
            print(PlayerPrefs.GetInt("RoundsComplete")
                + "fdfdfdfdf");


        }
        
        else  if (PlayerPrefs.GetInt("RoundsComplete") == 1)
        {
            if (Heyzap.HZInterstitialAd.IsAvailable())
            {
                Heyzap.HZInterstitialAd.Show();
            }
            print("Rounds Complete:" + PlayerPrefs.GetInt("RoundsComplete"));
            CompDia[1].SetActive(true);
            // With CurrentLevels 2 and LevelOpens 2, LevelOpens becomes 3; an existing higher
            // value is never lowered.
            if (PlayerPrefs.GetInt("LevelOpens") < PlayerPrefs.GetInt("CurrentLevels") + 1)
            {
                PlayerPrefs.SetInt("LevelOpens", PlayerPrefs.GetInt("CurrentLevels") + 1);
            }

            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 300);
        }
        
    }

    void Start()
    {

    }
}
