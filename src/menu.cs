using UnityEngine;

/// <summary>
/// The main menu's Play and Store buttons: a release inside one sets its flag, which the level
/// picker and the store wait for.
/// </summary>
public class menu : MonoBehaviour {
	public GUITexture playBtn, storeBtn;
	public static bool IsClickedPlay, IsClickedStoreBtn;

	void Start () {
		IsClickedPlay = false;
		IsClickedStoreBtn = false;
	}

	void Update () {
		if(Input.GetMouseButtonUp(0))
		{
			if(playBtn.GetScreenRect().Contains(Input.mousePosition))
				IsClickedPlay = true;
			if(storeBtn.GetScreenRect().Contains(Input.mousePosition))
				IsClickedStoreBtn = true;
		}
	}
}
