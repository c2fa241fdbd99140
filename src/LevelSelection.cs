/*
 * Level select screen that restores time and sound on entry and hides one lock image per level
 * unlocked in LevelOpens. Next and Previous page between two Level panels. Picking a level stores
 * it in the static LevelNo and in CurrentLevels, then shows the Loading object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour
{
    public GameObject[] LockImages;
    public GameObject[] Level;
    public AudioClip buttonSound;
    public AudioSource audioButton;
    public GameObject Loading;
    public static int LevelNo = 0;
    AsyncOperation async;
    public GameObject btnPre, btnNxt;
    int navBtnCount;
    public AudioSource audioClick;
    int check=0;

    void Start()
    {

        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }
        // An unset Sound key reads as 0, so audio stays muted until the main menu stores 1.
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            AudioListener.volume = 1;
        }
        else if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioListener.volume = 0;
        }

        Debug.Log("star NAV: " +navBtnCount);

        // lvlComp raises LevelOpens after a won level; forcing it to at least 1 keeps the first
        // level open.
        if (PlayerPrefs.GetInt("LevelOpens") == 0)
        {
            PlayerPrefs.SetInt("LevelOpens", 1);
        }

        // Locks are cleared from index 0 upward, and check caps this at 10, so a LevelOpens of 12
        // still hides only images 0 to 9.
        for (int i = 0; i < PlayerPrefs.GetInt("LevelOpens"); i++)
        {
            if(check<10)
            {
                LockImages[i].SetActive(false);

                check++;
            }
        }



    }

    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            
            // GetKey is true on every frame the key is held, and the target is the scene one build
            // index below this one.
            SceneManager.LoadScene(Application.loadedLevel - 1);
           
        }

        // navBtnCount only ever holds 0 or 1 here: at 0 only Next shows, and at 1 only Previous
        // shows.
        if(navBtnCount > 0 && navBtnCount < 1)
        {
            btnNxt.SetActive(true);
            btnPre.SetActive(true);
        }
        else if(navBtnCount == 1)
        {
            btnNxt.SetActive(false);
            btnPre.SetActive(true);
        }
        else if(navBtnCount == 0)
        {
            btnNxt.SetActive(true);
            btnPre.SetActive(false);
        }



    }

    public void NextButtonClick()
    {
        audioClick.Play();
        
        // From page 0 this shows Level[1] and hides Level[0]; on page 1 it only hides the Next
        // button.
        if (navBtnCount < 1)
        {
            Debug.Log("next NAV: " + navBtnCount);
           
            btnPre.SetActive(true);
            btnNxt.SetActive(true);
            navBtnCount++;
            Level[navBtnCount].SetActive(true);
            if (navBtnCount > 0)
            {
                Debug.Log("next >0 NAV: " + navBtnCount);
                Level[navBtnCount-1].SetActive(false);
            }
        }
        else
        {
            btnNxt.SetActive(false);
        }
           
        
    }
    public void PreviousButtonClick()
    {
        audioClick.Play();
        if (navBtnCount > 0)
        {
            Debug.Log("pre NAV: " + navBtnCount);
          
            btnPre.SetActive(true);
            btnNxt.SetActive(true);
            navBtnCount--;
            Level[navBtnCount].SetActive(true);
           
            if (navBtnCount < 1)
            {
                Debug.Log("pre <1 NAV: " + navBtnCount);
                Level[navBtnCount + 1].SetActive(false);
            }
        }
        else
        {
            btnPre.SetActive(false);
        }
     

    }

    public void Backbtn()
    {
        audioClick.Play();
        audioButton.PlayOneShot(buttonSound);
        SceneManager.LoadScene(Application.loadedLevel - 1);
    }

    public void Levels(int num)
    { 
        audioClick.Play();
        audioButton.PlayOneShot(buttonSound);
        // LoadingBar reads the static LevelNo to choose the scene, and lvlComp reads CurrentLevels
        // to unlock the level after it.
        LevelNo = num;
        PlayerPrefs.SetInt("CurrentLevels",LevelNo);
        Loading.SetActive(true);
    }
}
