using System.Collections;
using UnityEngine;

/// <summary>
/// Fades this object's CanvasGroup in or out after a delay, in scaled time.
/// </summary>
public class UIFader : MonoBehaviour
{
    public enum FADE { FadeIn, FadeOut }

    public void Fade(FADE fade, float duration, float delay)
    {
        StartCoroutine(FadeTo(fade == FADE.FadeIn ? 1 : 0, duration, delay));
    }

    IEnumerator FadeTo(float alpha, float duration, float delay)
    {
        yield return new WaitForSeconds(delay);
        CanvasGroup group = GetComponent<CanvasGroup>();
        float start = group.alpha;
        for (float t = 0; t < duration; t += Time.deltaTime)
        {
            group.alpha = Mathf.Lerp(start, alpha, t / duration);
            yield return null;
        }
        group.alpha = alpha;
    }
}
