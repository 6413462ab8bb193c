/*
 * Moves the object forward at 7 units per second and destroys it when it collides with an object
 * tagged finishTarget.
 */
using UnityEngine;

public class MenuTrainMove : MonoBehaviour {
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate (Vector3.forward * (Time.deltaTime * 7.0f));
	}

	void OnCollisionEnter(Collision col){
		if(col.gameObject.tag == "finishTarget"){
			Debug.Log("The Has Destroyed");
			Destroy(gameObject);
		}
	}
}
