using UnityEngine;

public class VehicleSelectionLookAt : MonoBehaviour
{
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
        // Searches for the Player tag every frame, so one tagged object must exist.
        transform.LookAt(
            GameObject.FindGameObjectWithTag("Player").transform.position);
    }
}
