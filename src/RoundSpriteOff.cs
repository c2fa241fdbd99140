/*
 * Hides its own GameObject three seconds after Start; off skips an object that is already
 * inactive.
 */
using UnityEngine;

public class RoundSpriteOff : MonoBehaviour
{
  
    // Use this for initialization
    void Start()
    {
        Invoke("off", 3f);

    }
    void off()
    {
        if (transform.gameObject.activeSelf)
        {
            transform.gameObject.SetActive(false);
        }
    }
   
}
