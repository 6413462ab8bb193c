/*
 * Makes sure PlayerPrefs records at least one unlocked level, disables the first unlockLevels
 * lvlsL textures, and on mouse release loads DumyScene for a clicked unlocked button.
 */
using UnityEngine;

public class CarSelection : MonoBehaviour {
	public GUITexture[] lvls;

	public GUITexture[] lvlsL;

	public static int clickedLevel =0;
	public static int unlockedLevels=0;
	void Start () {
		
			if (PlayerPrefs.GetInt("unlockLevels") == 0) {
				PlayerPrefs.SetInt("unlockLevels",1);
			}
			if (unlockedLevels <= 0) {
				unlockedLevels=1;
			}
		for (int i=0; i<lvls.Length; i++) {
		
		}
		// lvlsL must hold at least as many entries as the stored count, or indexing throws.
		for (int j =0;j<PlayerPrefs.GetInt("unlockLevels");j++){
			lvlsL[j].enabled = false;
		}
	}
	void Mouseclicked(Vector3 pos){
		for (int i=0; i<PlayerPrefs.GetInt("unlockLevels"); i++) {
			if(lvls[i].GetScreenRect().Contains(pos)){
				// Levels are one-based: button index 2 becomes level 3 and name "level3".
				LevelSelection.clickedLevel = clickedLevel = (i+1);
						print (clickedLevel);
				DumyScript.levelName = "level"+clickedLevel;
				Application.LoadLevel("DumyScene");
				
				
				
			}
		}
		
		
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonUp(0)){
			Mouseclicked(Input.mousePosition);
		}
	}
}
