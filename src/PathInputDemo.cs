/*
 * Lets the left and right arrows scrub an object along its spline path by setting the paused
 * tween's position directly. Each frame it also drives an Animator Speed parameter and turns the
 * object round while left is held.
 */
using SWS;
using UnityEngine;

public class PathInputDemo : MonoBehaviour
{
    public float speedMultiplier = 10f;

    public float progress;

    private splineMove move;

    Animator animator;

    private void Start()
    {


        animator = GetComponent<Animator>();

        move = GetComponent<splineMove>();
        move.StartMove();
        move.Pause(0);

        progress = 0;
    }

    private void Update()
    {
        // With speedMultiplier 10, multi is 0.1, so each second a key is held moves progress by 1
        // second of tween time. Clamping keeps progress between 0 and the tween duration.
        var multi = speedMultiplier / 100f;
        var duration = move.tween.Duration();

        if (Input.GetKey("right"))
        {
            progress += Time.deltaTime * 10 * multi;
            progress = Mathf.Clamp(progress, 0, duration);

            move.tween.fullPosition = progress;

        }


        if (Input.GetKey("left"))
        {
            progress -= Time.deltaTime * 10 * multi;
            progress = Mathf.Clamp(progress, 0, duration);

            move.tween.fullPosition = progress;
        }

        if (Input.GetKey("right") || Input.GetKey("left"))
        {
            // At either end the object cannot move, so Speed falls through to 0 even while a key
            // is held.
            if (progress != 0 && progress != duration)
            {
                animator.SetFloat("Speed", move.speed);
                return;
            }
        }

        animator.SetFloat("Speed", 0f);
    }

    void LateUpdate()
    {
        // This runs after the frame's Update work and adds 180 degrees of yaw each frame left is
        // held.
        if (Input.GetKey("left"))
        {
            Vector3 rot = transform.localEulerAngles;
            rot.y += 180;
            transform.localEulerAngles = rot;
        }
    }
}
