/*
 * Spins the object endlessly about its local X axis, adding rotation degrees every duration
 * seconds at a constant rate.
 */
using DG.Tweening;
using UnityEngine;

public class RotationHelper : MonoBehaviour
{
    public float duration;

    public int rotation;

    private void Start()
    {
        transform.DORotate(new Vector3(rotation, 0, 0), duration, RotateMode.LocalAxisAdd).SetEase(Ease.Linear)
            .SetLoops(-1);
    }
}
