using UnityEngine;

public class tyreRotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 5 degrees about Z each frame, so spin speed follows frame rate.
		transform.Rotate (0, 0,-5);
	}
}
