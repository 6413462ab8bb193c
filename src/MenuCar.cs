/*
 * While direction is "verticalUp", drives the body forward at velocitySpeed every frame, and snaps
 * it back to prePos when it hits a finishTarget, so it loops.
 */
using UnityEngine;

public class MenuCar : MonoBehaviour {
	public string direction;
	public  float velocitySpeed;
	public Vector3 prePos;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	void Update () 
	{
		if(direction =="verticalUp")
		{
    	rigidbody.velocity = Vector3.forward*velocitySpeed;
		}
	}
	void OnCollisionEnter(Collision col){
		if(col.gameObject.tag =="finishTarget")
		{
			gameObject.transform.position = prePos;
		}
		
	}
}
