using UnityEngine;

public class MaterialLoop : MonoBehaviour {
	 	
	public float movementSpeed;
	
	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Offset grows with time, so the texture wraps continuously if its wrap mode is Repeat.
		gameObject.renderer.material.mainTextureOffset= new Vector2 (Time.time * movementSpeed, 0);
	}
}
