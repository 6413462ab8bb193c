/*
 * Adds one to GameController.santaCarCount whenever its trigger is entered by an object tagged
 * finishTarget.
 */
using UnityEngine;

public class SantaCar : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{	
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag=="finishTarget")
		{
			Debug.Log("main train is car");
			GameController.santaCarCount++;
		}
	}
}
