using UnityEngine;

public class vehicleRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 0.3 degrees about Y per frame, about 18 degrees per second at 60 fps.
		transform.Rotate (0, 0.3f,0);
	}
}
