/*
 * Spins the object about the given axis at a steady degrees-per-second rate.
 */
using UnityEngine;

public class RotateObject : MonoBehaviour {
	public Vector3 _axisOfRotation;
	public float _degreesPerSecond;
	
	void Update () {
		gameObject.transform.Rotate(_axisOfRotation, _degreesPerSecond * Time.deltaTime);
	}

}
