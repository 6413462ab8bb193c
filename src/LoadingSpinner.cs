using UnityEngine;

public class LoadingSpinner : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Turns 3 degrees clockwise each frame, so the spin speed follows frame rate: 180 degrees
		// per second at 60 fps.
		transform.Rotate(0,0,-3);
	
	}
}
