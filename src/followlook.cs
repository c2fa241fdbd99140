using UnityEngine;

public class followlook : MonoBehaviour
{
    public Transform player;

    void Start()
    {
        // Needs an object tagged "Player" when Start runs, because it is looked up only once.
        player = GameObject.FindGameObjectWithTag("Player").transform;

    }
        // Update is called once per frame
        void Update()
        {
            // Turns to face the player every frame.
            transform.LookAt(player);
        }
}
