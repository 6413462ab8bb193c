/*
 * Runs the level-complete screen. On Start it sizes the GUI textures and score texts to the
 * screen, adds the level's score to the saved total, unlocks the next level and advances
 * LevelSelection.clickedLevel. It then fades in the panel and uses Invoke to schedule the side
 * buttons, the score texts and an ad. Update turns each mouse release into a hit test against the
 * buttons, and continue tweens the panel out and loads the loading scene with the next level's
 * name. The layout math runs through four helpers that share aspectRatio, scaledWidth,
 * widthDivisor and heightDivisor as scratch fields.
 */
using UnityEngine;

public class LevelComplete : MonoBehaviour {
	public GUITexture continueBtn, homeBtn;
	public GUITexture title, titleBox, leadboard, achGui, fbGui, Mgbtn;
	public GUIText levelScore, totalScore, carpassed;


    /// <summary>
    /// Reference resolution the inset sizes are authored for; both GuiTextureSizer and the
    /// resolution math divide by these.
    /// </summary>
    private float buildTexPageWidth = 1280;
    private float buildTexPageHeight = 800;

    
    public GameObject UIs;

 	
	float aspectRatio;
   	float scaledWidth;
   	float widthDivisor;
    GUITexture[] allscreens;
    GUITexture[] menutextures;
    float heightDivisor;

	// Use this for initialization
	void Start () {
        GuiTextureSizer(leadboard, 128f, 100f);
        GuiTextureSizer(achGui, 128f, 100f);
        GuiTextureSizer(fbGui, 128f, 100f);
		// Integer division: a 1280-pixel-wide screen gives a font size of 45.
		levelScore.fontSize = Screen.width / 28;
		totalScore.fontSize = Screen.width / 28;
		carpassed.fontSize = Screen.width / 28;
		// Invoke looks methods up by name, so renaming TextTrue, achievement or LevelComAd
		// silently stops the delayed call.
		Invoke("TextTrue", 1);
	
        menutextures = UIs.transform.GetComponentsInChildren<GUITexture>();
        allscreens = transform.GetComponentsInChildren<GUITexture>();
        // Must run after allscreens is gathered above.
        resolutionIndependent();
        // Adds this level's score to the saved total each time the screen starts; the total text
        // set in tweenThis reads this updated value.
        PlayerPrefs.SetInt("TotalScore", (PlayerPrefs.GetInt("TotalScore") + PublicScript.score));
         
          
		// Unlocks only when the finished level is the newest one: with unlockLevels 3, finishing
		// level 3 raises it to 4, while replaying level 1 leaves it at 3.
		if(PlayerPrefs.GetInt("unlockLevels") <= LevelSelection.clickedLevel)
		{
			PlayerPrefs.SetInt("unlockLevels",(PlayerPrefs.GetInt("unlockLevels") + 1));
		}
        // From here on clickedLevel names the next level, which loadAfterNext turns into a scene
        // name.
        LevelSelection.clickedLevel++;
		Invoke("achievement", 1f);

		tweenThis();
		
		
    }

    void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
    {
        // Anchored at the texture's position with no centring offset; for example, 128x100 on a
        // 1920x1200 screen becomes 192x150.
        guitextureName.pixelInset = new Rect(0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
    }
    void LevelComAd()
    {
        print(" add in Level complete");
        IGamesAdsManager.Instance.ShowAd(GameState.LEVEL_COMPLETE);
        IGamesAdsManager.Instance.HideGplus();
    }

    void achievement(){
		leadboard.gameObject.SetActive (true);
		achGui.gameObject.SetActive (true);
		fbGui.gameObject.SetActive (true);
	}
	
	void TextFalse(){
		
		levelScore.enabled = false; 
		totalScore.enabled = false;
		carpassed.enabled = false;
		
		
	}
	void TextTrue(){
		levelScore.enabled = true;
		totalScore.enabled = true;
		carpassed.enabled = true;
	
	}
	
	 
	 /// <summary>
	 /// Sets the score texts before TextTrue shows them a second after Start; the ad follows at
	 /// 1.25 seconds.
	 /// </summary>
	 void tweenThis(){

        Invoke("LevelComAd",1.25f);
		levelScore.text = "Level Score    : "+PublicScript.levelScore;
		totalScore.text = "Total Score    : "+PlayerPrefs.GetInt("TotalScore");
		carpassed.text = "Buses Passed : "+(GameController.carCount + GameController.santaCarCount);
		
		iTween.FadeTo(title.gameObject,iTween.Hash("alpha",1.5,"time",.5,"delay",.01,"easetype",iTween.EaseType.spring));
		iTween.ScaleTo(title.gameObject,iTween.Hash("x",0,"y",0, "time", .01,"islocal",true,"delay",.65,"easetype",iTween.EaseType.easeInOutElastic));
		  

		iTween.FadeTo(titleBox.gameObject,iTween.Hash("alpha",1,"time",.5,"delay",.01,"easetype",iTween.EaseType.spring));
		iTween.ScaleTo(titleBox.gameObject,iTween.Hash("x",0,"y",0, "time", .01,"islocal",true,"delay",.65,"easetype",iTween.EaseType.easeInOutElastic));
		
		
		iTween.FadeTo(homeBtn.gameObject,iTween.Hash("alpha",1,"time",.5,"delay",.01,"easetype",iTween.EaseType.spring));
		iTween.ScaleTo(homeBtn.gameObject,iTween.Hash("x",0,"y",0, "time", .01,"islocal",true,"delay",.65,"easetype",iTween.EaseType.easeInOutElastic));
		
		iTween.FadeTo(continueBtn.gameObject,iTween.Hash("alpha",1,"time",.5,"delay",.01,"easetype",iTween.EaseType.spring));
		iTween.ScaleTo(continueBtn.gameObject,iTween.Hash("x",0,"y",0, "time", .01,"islocal",true,"delay",.65,"easetype",iTween.EaseType.easeInOutElastic));

		iTween.FadeTo(Mgbtn.gameObject,iTween.Hash("alpha",1,"time",.5,"delay",.01,"easetype",iTween.EaseType.spring));
		iTween.ScaleTo(Mgbtn.gameObject,iTween.Hash("x",0,"y",0, "time", .01,"islocal",true,"delay",.65,"easetype",iTween.EaseType.easeInOutElastic));

		iTween.FadeTo(fbGui.gameObject,iTween.Hash("alpha",1,"time",.5,"delay",.01,"easetype",iTween.EaseType.spring));
		iTween.ScaleTo(fbGui.gameObject,iTween.Hash("x",0,"y",0, "time", .01,"islocal",true,"delay",.65,"easetype",iTween.EaseType.easeInOutElastic));
		
		
	 }
	 
	void tweenThisBack(){
		// GUITexture positions are in viewport units, so a y above 1 moves the title and box past
		// the top edge.
		iTween.MoveTo(title.gameObject,iTween.Hash("y",1.83, "time", .5f,"delay",0,"easetype","spring"));
		iTween.MoveTo(titleBox.gameObject,iTween.Hash("y",1.55f,"time", .5f,"delay",0,"easetype","spring"));
		
		iTween.FadeTo(homeBtn.gameObject,iTween.Hash("alpha",0,"time",.5,"delay",0,"easetype","spring"));
		iTween.FadeTo(continueBtn.gameObject,iTween.Hash("alpha",0,"time",.5,"delay",0,"easetype","spring"));
		iTween.FadeTo(Mgbtn.gameObject,iTween.Hash("alpha",0,"time",.5,"delay",0,"easetype","spring"));
	}

	void DisableButton(){
         
         
         leadboard.gameObject.SetActive (false);
		achGui.gameObject.SetActive (false);
		fbGui.gameObject.SetActive (false);
		
 
	}
	
	
	
	void MouseClicked(Vector3 pos){
		// The checks are separate ifs, so a click inside overlapping rects triggers every matching
		// button.
		if(continueBtn.GetScreenRect().Contains(pos))
		{
			          tweenThisBack();
                     TextFalse();
                     Invoke("loadAfterNext", .01f);
            DisableButton();
			// Sends DisableCars to the object named carUpgrade, looked up by name on each click.
			GameObject.Find("carUpgrade").SendMessage("DisableCars");
 		}

		if (Mgbtn.GetScreenRect().Contains(pos))
		{
			print("mg");
			Application.OpenURL("market://search?q=pub:Example Studio");
		}
		
		if(homeBtn.GetScreenRect().Contains(pos))
		{
			 Application.LoadLevel("menu");
			 
             Invoke("loadAfterNext", 1f);
		}
		
		if(fbGui.GetScreenRect().Contains(pos))
        {
           print("Shr");
            IGamesAdsManager.Instance.Share();
        }
		
		
	}
	
	
	
	void loadAfterNext(){
        Application.LoadLevel("DumyScene");
         
        // Application.LoadLevel switches scenes only at the end of the frame, so this assignment
        // still reaches DumyScript before the loading scene runs.
        DumyScript.levelName= "level"+LevelSelection.clickedLevel.ToString();
	}
	void Update () {
        if(Input.GetMouseButtonUp(0))
		{
		    MouseClicked(Input.mousePosition);
		}
	}

	void resolutionIndependent()
	{
		foreach (GUITexture menu_textures in allscreens)
		{
			// Reads the current inset, so running this a second time would scale the textures
			// again.
			if (menu_textures.gameObject.tag != "bg") // for getting the relative pixels for textures linked with other objects
			{


                // Example: a 256x128 inset on a 1920-wide screen gives aspectRatio 2, scaledWidth
                // 256*480/1280 = 96, widthDivisor 5 and heightDivisor 10, so the inset becomes
                // 384x192, centred on the object's position.
                buttoncalculations(menu_textures.pixelInset.width, menu_textures.pixelInset.height, buildTexPageWidth, 480);
				// The width is Screen.width/widthDivisor, which equals inset width * Screen.width /
				// 1280; the height is that width divided by aspectRatio.
				menu_textures.pixelInset = new Rect(-(Screen.width / widthDivisor) / 2, -(Screen.width / heightDivisor) / 2,Screen.width / widthDivisor, Screen.width / heightDivisor);
				
				
				
			}
			else //for background
			{
				menu_textures.pixelInset = new Rect(-Screen.width / 2, -Screen.height / 2, Screen.width, Screen.height);
			}
		}
		
	}
	
	void calcAspectRatio(float buttonwidth, float buttonheight)
	{


        aspectRatio = buttonwidth / buttonheight;
	}

    void calcScaledWidth(float buttonwidth, float pageres, float minscreen)
	{
        scaledWidth = buttonwidth * minscreen / pageres;
	}
	 

    void calcWidthDivisor(float minscreen, float scaledWidth)
	{
        widthDivisor = minscreen / scaledWidth;
	}

	void calcHeightDivisor()
	{
		// Multiplying by aspectRatio makes Screen.width / heightDivisor equal the scaled width
		// divided by aspectRatio, which keeps the texture's proportions.
		heightDivisor = aspectRatio * widthDivisor;
	}
 
    /// <summary>
    /// The order matters: calcWidthDivisor reads scaledWidth and calcHeightDivisor reads
    /// aspectRatio and widthDivisor.
    /// </summary>
    void buttoncalculations(float buttonwidth,float buttonheight,float pageres,float minscreen)
	{
        calcAspectRatio(buttonwidth, buttonheight);
        calcScaledWidth(buttonwidth, pageres,minscreen);
        calcWidthDivisor(minscreen, scaledWidth);
		calcHeightDivisor();
	}
}
