/*
 * Holds an object at the start of its spline path, lets the up arrow resume it, and shows an info
 * box whenever the movement is not playing.
 */
using DG.Tweening;
using SWS;
using UnityEngine;

public class CameraInputDemo : MonoBehaviour
{
    public string infoText = "Welcome to this customized input example";

    private splineMove myMove;

    // Use this for initialization
    private void Start()
    {
        // Starting and then pausing creates the tween that Update and OnGUI check, while the
        // object waits for input.
        myMove = gameObject.GetComponent<splineMove>();
        myMove.StartMove();
        myMove.Pause(0);
    }

    // Update is called once per frame
    private void Update()
    {
        // The up arrow is only read while a tween exists and is paused.
        if (myMove.tween == null || myMove.tween.IsPlaying())
        {
            return;
        }

        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            myMove.Resume();
        }
    }

    private void OnGUI()
    {
        if (myMove.tween != null && myMove.tween.IsPlaying())
        {
            return;
        }


        GUI.Box(new Rect(Screen.width - 150, Screen.height / 2,
            150, 100), string.Empty);
        var rect = new Rect(Screen.width - 130, (Screen.height / 2) + 10,
            110, 90);
        GUI.Label(rect, infoText);
    }

    public void ShowInformation(string text)
    {
        infoText = text;
    }
}
