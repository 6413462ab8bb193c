using UnityEngine;

public class hornSound : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// First horn after 5 seconds, then every 8 seconds until the object is disabled or
		// destroyed.
		InvokeRepeating("carSound1",5f,8f);

	}

	void carSound1(){
		audio.Play ();
		}




	// Update is called once per frame
	void Update () {

	}
}
