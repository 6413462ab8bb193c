using UnityEngine;

public class TestRigidBody : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	void FixedUpdate()
	{
		// Applied each physics step, giving a steady upward push independent of frame rate.
		rigidbody.AddForce(Vector3.up * 10);
	}
}
