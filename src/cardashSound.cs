using UnityEngine;

/// <summary>
/// Holds the car dash clip player; other scripts reach it through the static instance.
/// </summary>
public class cardashSound : MonoBehaviour {

	public static cardashSound instance;
    public AudioClip carDash;
	// Use this for initialization
	void Start () {

		// instance is only assigned in Start, so callers before then see null, and the last instance
		// started wins.
		instance = this;
	}

	public void carDashSoundFun()
	{
		// Repeated calls while the sound is playing are ignored rather than restarting it.
		if(!audio.isPlaying)
		{
			audio.Play();
		}

	}
	// Update is called once per frame
	void Update () {

	}
}
