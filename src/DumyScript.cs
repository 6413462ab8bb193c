using UnityEngine;

/// <summary>
/// The loading scene DumyScene: loads the level that the picker or the level-complete screen named.
/// </summary>
public class DumyScript : MonoBehaviour {
	public static string levelName;

	void Start () {
		Application.LoadLevel(levelName);
	}
}
