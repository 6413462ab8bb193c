using UnityEngine;

public class CrashCamera : MonoBehaviour {

	public Transform crashLookAt;

	void Start () {
	
	}

	void PlayAudio(){
	
	}
	// Update is called once per frame
	void Update () {

		// Re-aims every frame so the camera keeps tracking a moving crashLookAt.
		transform.LookAt (crashLookAt);
	}
}
