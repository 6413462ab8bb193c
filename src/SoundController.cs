using UnityEngine;
    
/// <summary>
/// Both handlers are empty, so this component does nothing at runtime.
/// </summary>
public class SoundController : MonoBehaviour
{
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
