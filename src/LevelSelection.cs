/*
 * Shows the level grid. Start makes sure at least one level is saved as unlocked and hides the
 * lock overlay for each unlocked level. A press on an unlocked level, once menu.IsClickedPlay is
 * set, records that level and loads the loading scene.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {

	public GUITexture[] lvls;
	public GUITexture[] lvlsL;
	public static int clickedLevel;
	public static int unlockedLevels;
 	// Use this for initialization
	void Start ()
	{
		
	  if(PlayerPrefs.GetInt("unlockLevels") == 0)
	  {
         PlayerPrefs.SetInt("unlockLevels",1);
	  }
	  if(unlockedLevels <= 0)
	  {
          unlockedLevels = 1;
	  }
		
		// lvls and lvlsL must hold at least as many entries as the saved unlockLevels count.
		for(int i =0;i<PlayerPrefs.GetInt("unlockLevels");i++)
		{
			
			lvlsL[i].enabled = false;
			
		}
	}

	 void Mouseclicked(Vector3 pos)
	{
		for(int i=0;i<PlayerPrefs.GetInt("unlockLevels");i++)
		{
			
			if(lvls[i].GetScreenRect().Contains(pos)&&(menu.IsClickedPlay) )
			{
				Debug.Log("the selected level is"+lvls[i]);

                // clickedLevel is 1-based, so the first texture gives the scene name level1.
                clickedLevel = i + 1;
				print(clickedLevel);	
			 
                // this loads the Dumyscrren loading then loads the selected leveles data
                DumyScript.levelName = "level" + clickedLevel.ToString();
                Application.LoadLevel("DumyScene");
			}
		}
		
	}
	
 
	// Update is called once per frame
	void Update () 
	{
 	    if(Input.GetMouseButtonDown(0))
		{
		 Mouseclicked(Input.mousePosition);	
		}
	}
	
	 
	
}
