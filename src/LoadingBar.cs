/*
 * Loads the chosen level scene in the background and mirrors its progress into LoadBar's fill.
 * Start waits 0.1 seconds, then starts the load with activation held back. Update copies the
 * progress each frame until it reaches 0.9, then lets the scene activate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadingBar : MonoBehaviour
{
    public Image LoadBar;
    AsyncOperation async;

    IEnumerator Start()
    {
        yield return new WaitForSeconds(0.1f);

        // Scene names are the level number as text, so LevelNo 3 loads scene "3"; only the values
        // 1 to 10 are matched.
        if (LevelSelection.LevelNo == 1)
        {
            async = Application.LoadLevelAsync("1");

        }
        else if (LevelSelection.LevelNo == 2)
        {
            async = Application.LoadLevelAsync("2");
        }
        else if (LevelSelection.LevelNo == 3)
        {
            async = Application.LoadLevelAsync("3");
        }
        else if (LevelSelection.LevelNo == 4)
        {
            async = Application.LoadLevelAsync("4");
        }
        else if (LevelSelection.LevelNo == 5)
        {
            async = Application.LoadLevelAsync("5");
        }
        else if (LevelSelection.LevelNo == 6)
        {
            async = Application.LoadLevelAsync("6");
        }
        else if (LevelSelection.LevelNo == 7)
        {
            async = Application.LoadLevelAsync("7");
        }
        else if (LevelSelection.LevelNo == 8)
        {
            async = Application.LoadLevelAsync("8");
        }
        else if (LevelSelection.LevelNo == 9)
        {
            async = Application.LoadLevelAsync("9");
        }
        else if (LevelSelection.LevelNo == 10)
        {
            async = Application.LoadLevelAsync("10");
        }


        // While activation is held, Unity keeps the current scene running and reports progress no
        // higher than 0.9.
        async.allowSceneActivation = false;


    }
    void Update()
    {
        if (async != null)
        {
            LoadBar.fillAmount = async.progress;
        }
        if (LoadBar.fillAmount == 0.9f)
        {
            async.allowSceneActivation = true;
        }


    }
}
