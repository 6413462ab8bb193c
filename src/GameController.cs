/*
 * Runs a traffic-signal level. On start it resets the shared static counters and spawns one wave
 * at once. After that, a repeating SendCar timer, with a period set by
 * LevelSelection.clickedLevel, drives further spawns. Each tick advances enemyCountDown, and
 * CheckForCarEntry wraps the lane indices and calls SpawnCar only on ticks listed in
 * CarTimeInterval, once StartGamePlay has opened the gate and while no dash or game over is
 * flagged. SpawnCar raises the on-stage counts, lets CheckForTrafficJam end the level through a
 * camera switch, tween and delayed LevelFailed load, then instantiates Resources prefabs at
 * indexed spawn points. Taps arriving through Gesture.onMultiTapE turn a signal green and push its
 * tagged cars to full speed, and a later tap restores red through the DrawSignal methods.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
	/// <summary>
	/// Blocker objects for signals 1, 2, 3 and 5. A tap turns a signal green only while its blocker
	/// is active, and the tap hides it. The matching DrawSignal method shows it again.
	/// </summary>
	public GameObject target,target2,target3,target5;
	/// <summary>
	/// Spawn positions copied out of the Transform arrays inside SpawnCar just before each
	/// Instantiate call.
	/// </summary>
	Vector3 CarPosition,CarPosition2,CarPosition3,CarPositionOposite,carPositionOpp,carPositionOppos;
	Vector3 truckPositionOpp;
	Vector3 TruckPos;
	/// <summary>
	/// Main-lane spawn points indexed by carPos. CheckForCarEntry sends carPos back to 0 once it
	/// reaches Length-1, so with four entries the timed spawns use pos[0] to pos[2].
	/// </summary>
	public Transform[] pos;
	/// <summary>
	/// Second-lane spawn points, used by level 10. SpawnCar increments carPos2 before reading it,
	/// so the slot used is one past the value CheckForCarEntry left: slots 1 to Length-1. The array
	/// needs at least two entries.
	/// </summary>
	public Transform[] pos2;
	/// <summary>
	/// Only the Length of pos3 is read here, to wrap carPos3.
	/// </summary>
	public Transform[] pos3;
	/// <summary>
	/// Oncoming spawn points. As with pos2, the index is incremented before it is read, so slots 1
	/// to Length-1 are used and at least two entries are needed on levels that spawn Car3Opposite.
	/// </summary>
	public Transform[] posOpposite;
	/// <summary>
	/// posOpponents gives the opponent car position at carOpponentPos. SpawnCar also reads slot 1
	/// for the truck on every call, so it needs at least two entries. For posOpponentsOpp, only its
	/// Length is read, to wrap carOpponentPosOpp.
	/// </summary>
	public Transform[] posOpponents,posOpponentsOpp;
	/// <summary>
	/// Static lane indices. Start resets them, SpawnCar advances all six together once per spawn,
	/// and CheckForCarEntry wraps each against its own array.
	/// </summary>
	public static int carPos=0;
	public static int carPos2=0;
	public static int carPos3=0;
	public static int carPosOpposite=0;
	public static int carOpponentPos=0;
	public static int carOpponentPosOpp=0;
	public static int myRandomPos=0;
	/// <summary>
	/// Counts SendCar ticks. It is compared against CarTimeInterval and reset to 0 once it passes
	/// the last entry.
	/// </summary>
	int enemyCountDown = 0;
	/// <summary>
	/// Tick numbers at which a wave spawns. CheckForCarEntry reads indices 0 to 4 and the last
	/// element, so at least five entries are required. With {2,4,6,8,10}, waves come on ticks 2, 4,
	/// 6, 8 and 10, tick 11 resets the count, and the cycle repeats every 11 ticks.
	/// </summary>
	public int[] CarTimeInterval;

	/// <summary>
	/// Progress counts shown by UpdateCarCount. Some levels show carCount and others santaCarCount.
	/// </summary>
	public static int carCount= 0;
	/// <summary>
	/// On-stage counts read by CheckForTrafficJam. SpawnCar raises totalCarsOnStage on every spawn,
	/// the opposite count on levels 3 and 4, and the 3 and 5 counts on levels 7 to 10.
	/// </summary>
	public static int totalCarsOnStage = 0,totalCarsOnStage3=0,totalCarsOnStage5=0,totalCarsOnStageOpposite=0;
	public GUIText carPassedText;
	public GUIText levelScore;
	public static int santaCarCount=0;

	/// <summary>
	/// Set in Start so CheckForTrafficJam and other scripts can reach this controller. It refers to
	/// the most recently started instance.
	/// </summary>
	public static GameController GameControllerInstance;
	public Transform crashLookAt;
	public GameObject CrashTweenStart;
	public GameObject CrashTweenEnd;
	public GameObject TjTweenStart;
	/// <summary>
	/// TjTweenEnd is the point cams[2] is tweened toward when a traffic jam ends the level.
	/// </summary>
	public GameObject TjTweenEnd;

	public AudioClip dash;
	public AudioClip brake;
	public AudioClip click;
	public AudioClip HelpPopUp;
	/// <summary>
	/// Cameras toggled by SwitchCam. ChangeCam uses index 1 and the traffic-jam sequence uses index
	/// 2, so a jam needs at least three entries.
	/// </summary>
	public GameObject[] cams;

	/// <summary>
	/// Each signal has a red and a green object. Start hides both, DisplaySignal shows red for the
	/// signals the level uses, and taps swap the two.
	/// </summary>
	public GameObject RedSignal;
	public GameObject GreenSignal;

	public GameObject RedSignal2;
	public GameObject GreenSignal2;

	public GameObject RedSignal3;
	public GameObject GreenSignal3;

	public GameObject RedSignal5;
	public GameObject GreenSignal5;

	public int camIndex;
	GameObject camObj;
	/// <summary>
	/// Gate for timed spawns. It stays false until StartGamePlay runs 18 seconds after Start.
	/// </summary>
	public static bool IsCamReachesPosBool = false;
	public Animator Anim;
	public GameObject DemoTrain1,DemoTrain2;
	public bool ClickedOnScreen=false;
	public GameObject Cam;
	/// <summary>
	/// Cars found by the last green tap on signal 1, kept so DrawSignal can act on them. It starts
	/// empty, so a DrawSignal before any green tap loops zero times.
	/// </summary>
	GameObject[] go = new GameObject[0];

	// Update is called once per frame
	void Update ()
	{
		if(Input.GetMouseButton(0))
		{
		}

	}

	public GameController GameControllerInst;
	// Use this for initialization
	void Start ()
	{
		// Set before the SpawnCar call below, because a traffic jam raised there reaches cams
		// through GameControllerInstance.
		GameControllerInstance=this;
		Anim=this.GetComponent<Animator>();
		// Static, so it could still be true from an earlier play of a level. Resetting it holds
		// back timed spawns until StartGamePlay runs.
		IsCamReachesPosBool= false;
		camObj= GameObject.FindWithTag("MainCamera");
		// These counters and indices are static and outlive scene loads, so each level start
		// zeroes them before the first spawn.
		carCount = 0;
		santaCarCount=0;
		totalCarsOnStage = 0;
		totalCarsOnStage3 = 0;
		totalCarsOnStage5 = 0;
		totalCarsOnStageOpposite = 0;
		carPos = carPos2 = carPos3 = carPosOpposite = carOpponentPos = carOpponentPosOpp = 0;

		GameControllerInstance = this;
		enemyCountDown = 0;
		// Shows the reset counts before the first wave appears.
		UpdateCarCount ();
		// This direct call skips the dash, game-over and IsCamReachesPosBool checks in
		// CheckForCarEntry. With every index at 0, it places a car at pos[0] and an opponent car
		// at posOpponents[0], then leaves every index at 1.
		SpawnCar ();
		// Invoke finds methods by name, so renaming StartGamePlay or DisplaySignal stops these
		// calls without a compile error. Red signals appear one second before timed spawns are
		// allowed.
		Invoke("StartGamePlay",18.0f);
		Invoke ("DisplaySignal", 17.0f);

		// Each branch starts SendCar one second in, repeating at that level's period, and hides
		// the signals the level uses until DisplaySignal shows them. A level outside 1 to 20
		// starts no timer, so only the wave from the direct SpawnCar call appears.
		if(LevelSelection.clickedLevel == 1)
		{
			Debug.Log("the selected level is 1");
			// Level 1 ticks every 1.6 seconds, so a CarTimeInterval ending at 10 repeats every 11
			// ticks, which is 17.6 seconds.
			InvokeRepeating ("SendCar", 1f, 1.6f);
			RedSignal.gameObject.SetActive(false);
			GreenSignal.gameObject.SetActive(false);
		}

		if(LevelSelection.clickedLevel == 2)
		{
			Debug.Log(" the selected level is 2");
			InvokeRepeating ("SendCar", 1f, 1.0f);
			RedSignal.gameObject.SetActive(false);
			GreenSignal.gameObject.SetActive(false);
		}

		if(LevelSelection.clickedLevel == 3)
		{

			Debug.Log(" the selected level is 3");
			InvokeRepeating ("SendCar", 1f, 1.6f);
			RedSignal.gameObject.SetActive(false);
			GreenSignal.gameObject.SetActive(false);
			// Signal 2 is hidden as well on levels whose SpawnCar adds Car3Opposite.
			RedSignal2.gameObject.SetActive(false);
			GreenSignal2.gameObject.SetActive(false);
		}

		if(LevelSelection.clickedLevel == 4)
		{
			Debug.Log(" the selected level is 4");
			InvokeRepeating ("SendCar", 1f, 1.6f);
			RedSignal.gameObject.SetActive(false);
			GreenSignal.gameObject.SetActive(false);
			RedSignal2.gameObject.SetActive(false);
			GreenSignal2.gameObject.SetActive(false);

		}

		if(LevelSelection.clickedLevel == 5)
		{
			Debug.Log(" the selected level is 5");
			InvokeRepeating ("SendCar", 1f, 1.6f);
			RedSignal.gameObject.SetActive(false);
			GreenSignal.gameObject.SetActive(false);

		}

		if(LevelSelection.clickedLevel == 6)
		{
			Debug.Log(" the selected level is 5");
			InvokeRepeating ("SendCar", 1f, 1.11f);
			RedSignal.gameObject.SetActive(false);
			GreenSignal.gameObject.SetActive(false);

		}

		if(LevelSelection.clickedLevel == 7)
		{
			
			Debug.Log(" the selected level is 3");
			InvokeRepeating ("SendCar", 1f, 1.6f);
			RedSignal.gameObject.SetActive(false);
			GreenSignal.gameObject.SetActive(false);
			RedSignal2.gameObject.SetActive(false);
			GreenSignal2.gameObject.SetActive(false);
		}

		if(LevelSelection.clickedLevel == 8)
		{
			
			Debug.Log(" the selected level is 3");
			InvokeRepeating ("SendCar", 1f, 1.1f);
			RedSignal.gameObject.SetActive(false);
			GreenSignal.gameObject.SetActive(false);
		}

		if(LevelSelection.clickedLevel == 9)
		{
			
			Debug.Log(" the selected level is 3");
			InvokeRepeating ("SendCar", 1f, 1.6f);
			RedSignal.gameObject.SetActive(false);
			GreenSignal.gameObject.SetActive(false);
			RedSignal2.gameObject.SetActive(false);
			GreenSignal2.gameObject.SetActive(false);
		}

		if(LevelSelection.clickedLevel == 10)
		{
			
			Debug.Log(" the selected level is 3");
			InvokeRepeating ("SendCar", 1f, 1.11f);
			RedSignal.gameObject.SetActive(false);
			GreenSignal.gameObject.SetActive(false);
			// Level 10 uses signal 3 instead of signal 2, matching its second-lane Car3 spawns.
			RedSignal3.gameObject.SetActive(false);
			GreenSignal3.gameObject.SetActive(false);
		}

		if(LevelSelection.clickedLevel == 11)
		{
			Debug.Log(" the selected level is 5");
			InvokeRepeating ("SendCar", 1f, 1.11f);
			RedSignal.gameObject.SetActive(false);
			GreenSignal.gameObject.SetActive(false);
		}

		if(LevelSelection.clickedLevel == 12)
		{
			Debug.Log(" the selected level is 3");
			InvokeRepeating ("SendCar", 1f, 1.31f);
			RedSignal.gameObject.SetActive(false);
			GreenSignal.gameObject.SetActive(false);
			RedSignal2.gameObject.SetActive(false);
			GreenSignal2.gameObject.SetActive(false);
		}

		if(LevelSelection.clickedLevel == 13)
		{
			Debug.Log(" the selected level is 3");
			// Level 13 has the shortest period of all levels, 0.71 seconds per tick.
			InvokeRepeating ("SendCar", 1f, 0.71f);
			RedSignal.gameObject.SetActive(false);
			GreenSignal.gameObject.SetActive(false);
		}

		if(LevelSelection.clickedLevel == 14)
		{
			Debug.Log(" the selected level is 3");
			InvokeRepeating ("SendCar", 1f, 1.31f);
			RedSignal.gameObject.SetActive(false);
			GreenSignal.gameObject.SetActive(false);
			RedSignal2.gameObject.SetActive(false);
			GreenSignal2.gameObject.SetActive(false);
		}

		if(LevelSelection.clickedLevel == 15)
		{
			Debug.Log(" the selected level is 5");
			InvokeRepeating ("SendCar", 1f, 1.11f);
			RedSignal.gameObject.SetActive(false);
			GreenSignal.gameObject.SetActive(false);

		}

		if(LevelSelection.clickedLevel == 16)
		{
			Debug.Log(" the selected level is 5");
			InvokeRepeating ("SendCar", 1f, 1.6f);
			RedSignal.gameObject.SetActive(false);
			GreenSignal.gameObject.SetActive(false);

		}

		if(LevelSelection.clickedLevel == 17)
		{
			Debug.Log(" the selected level is 4");
			InvokeRepeating ("SendCar", 1f, 1.6f);
			RedSignal.gameObject.SetActive(false);
			GreenSignal.gameObject.SetActive(false);
			RedSignal2.gameObject.SetActive(false);
			GreenSignal2.gameObject.SetActive(false);
		}

		if(LevelSelection.clickedLevel == 18)
		{
			Debug.Log(" the selected level is 3");
			InvokeRepeating ("SendCar", 1f, 1.6f);
			RedSignal.gameObject.SetActive(false);
			GreenSignal.gameObject.SetActive(false);
			RedSignal2.gameObject.SetActive(false);
			GreenSignal2.gameObject.SetActive(false);
		}

		if(LevelSelection.clickedLevel == 19)
		{
			Debug.Log(" the selected level is 2");
			InvokeRepeating ("SendCar", 1f, 1f);
			RedSignal.gameObject.SetActive(false);
			GreenSignal.gameObject.SetActive(false);

		}

		if(LevelSelection.clickedLevel == 20)
		{
			Debug.Log(" the selected level is 20");
			InvokeRepeating ("SendCar", 1f, 0.8f);
			RedSignal.gameObject.SetActive(false);
			GreenSignal.gameObject.SetActive(false);

		}

		// Integer division scales the text with screen width: a 1280-pixel-wide screen gives a
		// font size of 32.
		carPassedText.fontSize = Screen.width/40;
		levelScore.fontSize = Screen.width/40;
		UpdateCarCount ();
		// The initial SpawnCar already left these at 1, and the assignments keep the first timed
		// wave at slot 1. There carPos == 1 makes SpawnCar send a truck. carOpponentPos and
		// carOpponentPosOpp are not set here and keep the 1 that SpawnCar left.
		carPosOpposite = 1;
		carPos2 = 1;
		carPos3 = 1;
		carPos=1;
	}

	void StartGamePlay()
	{
		// Flips the gate once. CheckForCarEntry starts spawning on the next tick that matches
		// CarTimeInterval.
		if(IsCamReachesPosBool == false)
		{
			IsCamReachesPosBool=true;
		}


	}

	public void DisplaySignal()
	{
		// Levels in this list use only signal 1. The next group uses signals 1 and 2, and level 10
		// uses signals 1 and 3, matching what Start hid for each level.
		if(LevelSelection.clickedLevel == 1 || LevelSelection.clickedLevel == 2 || LevelSelection.clickedLevel == 5 || LevelSelection.clickedLevel == 6 || LevelSelection.clickedLevel == 8 || LevelSelection.clickedLevel == 11 || LevelSelection.clickedLevel == 13 || LevelSelection.clickedLevel == 15 || LevelSelection.clickedLevel == 16 || LevelSelection.clickedLevel == 19 || LevelSelection.clickedLevel == 20)
		{
			RedSignal.gameObject.SetActive(true);
			GreenSignal.gameObject.SetActive(false);
		}

		if(LevelSelection.clickedLevel == 3 || LevelSelection.clickedLevel == 4 || LevelSelection.clickedLevel == 7 || LevelSelection.clickedLevel == 9 || LevelSelection.clickedLevel == 12 || LevelSelection.clickedLevel == 14 || LevelSelection.clickedLevel == 17 || LevelSelection.clickedLevel == 18)
		{
			RedSignal.gameObject.SetActive(true);
			GreenSignal.gameObject.SetActive(false);
			RedSignal2.gameObject.SetActive(true);
			GreenSignal2.gameObject.SetActive(false);
		}

		if(LevelSelection.clickedLevel == 10)
		{
			RedSignal.gameObject.SetActive(true);
			GreenSignal.gameObject.SetActive(false);
			RedSignal3.gameObject.SetActive(true);
			GreenSignal3.gameObject.SetActive(false);
		}
	}

	public void UpdateCarCount()
	{
		levelScore.text = string.Empty + PublicScript.levelScore;
		// Shows progress as count/target, using PublicScript's per-level target. Levels 2, 5, 8,
		// 13, 16 and 19 count santaCarCount and the rest count carCount, so level 3 with carCount
		// 4 and tar3 of 20 shows 4/20. A level outside 1 to 20 falls through to the "0 : count"
		// form.
		if(LevelSelection.clickedLevel == 1)
		carPassedText.text = string.Empty + carCount + "/" + PublicScript.tar1;
		else if(LevelSelection.clickedLevel == 2)
		carPassedText.text = string.Empty + santaCarCount + "/" + PublicScript.tar2;
		else if(LevelSelection.clickedLevel == 3)
		carPassedText.text = string.Empty + carCount + "/" + PublicScript.tar3;
		else if(LevelSelection.clickedLevel == 4)
		carPassedText.text = string.Empty + carCount + "/" + PublicScript.tar4;
		else if(LevelSelection.clickedLevel == 5)
		carPassedText.text = string.Empty + santaCarCount + "/" + PublicScript.tar5;
		else if(LevelSelection.clickedLevel == 6)
		carPassedText.text = string.Empty + carCount + "/" + PublicScript.tar6;
		else if(LevelSelection.clickedLevel == 7)
		carPassedText.text = string.Empty + carCount + "/" + PublicScript.tar7;
		else if(LevelSelection.clickedLevel == 8)
		carPassedText.text = string.Empty + santaCarCount + "/" + PublicScript.tar8;
		else if(LevelSelection.clickedLevel == 9)
		carPassedText.text = string.Empty + carCount + "/" + PublicScript.tar9;
		else if(LevelSelection.clickedLevel == 10)
		carPassedText.text = string.Empty + carCount + "/" + PublicScript.tar10;
		else if(LevelSelection.clickedLevel == 11)
		carPassedText.text = string.Empty + carCount + "/" + PublicScript.tar11;
		else if(LevelSelection.clickedLevel == 12)
		carPassedText.text = string.Empty + carCount + "/" + PublicScript.tar12;
		else if(LevelSelection.clickedLevel == 13)
		carPassedText.text = string.Empty + santaCarCount + "/" + PublicScript.tar13;
		else if(LevelSelection.clickedLevel == 14)
		carPassedText.text = string.Empty + carCount + "/" + PublicScript.tar14;
		else if(LevelSelection.clickedLevel == 15)
		carPassedText.text = string.Empty + carCount + "/" + PublicScript.tar15;
		else if(LevelSelection.clickedLevel == 16)
		carPassedText.text = string.Empty + santaCarCount + "/" + PublicScript.tar16;
		else if(LevelSelection.clickedLevel == 17)
		carPassedText.text = string.Empty + carCount + "/" + PublicScript.tar17;
		else if(LevelSelection.clickedLevel == 18)
	    carPassedText.text = string.Empty + carCount+ "/" + PublicScript.tar18;
		else if(LevelSelection.clickedLevel == 19)
		carPassedText.text = string.Empty + santaCarCount+ "/" + PublicScript.tar19;
		else if(LevelSelection.clickedLevel == 20)
		carPassedText.text = string.Empty + carCount+ "/" + PublicScript.tar20;
		else
			carPassedText.text = "0 : " + carCount;
	}
	
	void Crash()
	{
		// The scene is loaded by name, so a scene called LevelFailed must be in the build
		// settings.
		Application.LoadLevel("LevelFailed");
	}
	
	void OnEnable()
	{
		// Subscribing here and unsubscribing in OnDisable keeps the static gesture event from
		// calling into a disabled or destroyed controller.
		Gesture.onMultiTapE += OnMultiTap;
	}
	
	void OnDisable()
	{
		Gesture.onMultiTapE -= OnMultiTap;
	}

	/// <summary>
	/// Index 1 must exist in cams, because SwitchCam indexes it directly.
	/// </summary>
	void ChangeCam()
	{
		camIndex=1;
		SwitchCam();
	}

	void CheckForTrafficJam()
	{

		// Limits by level: 6 and 7 end at 14 on any of the three lane counts, 8 at 26, and 9 and
		// 10 at 34. Level 4 ends at 12 on the main or opposite count, 13 and 20 at 34, and every
		// other level, level 3 included, at 10.
		if(LevelSelection.clickedLevel == 6)
		{
			// Level 6 also tests totalCarsOnStage3 and totalCarsOnStage5, but SpawnCar raises
			// those only on levels 7 to 10.
			if(totalCarsOnStage >= 14 || totalCarsOnStage3 >= 14 || totalCarsOnStage5 >= 14)
			{
				print("traffic jam");
				// Setting isGameOver stops CheckForCarEntry from spawning any further waves.
				PublicScript.isGameOver=true;
				camIndex=2;
				
				SwitchCam();
				
				iTween.MoveTo(GameController.GameControllerInstance.cams[2], iTween.Hash("x",GameController.GameControllerInstance.TjTweenEnd.transform.position.x, "y",GameController.GameControllerInstance.TjTweenEnd.transform.position.y, "z",GameController.GameControllerInstance.TjTweenEnd.transform.position.z,"time",9,"delay",0,"easetype","easeInBack" ));
				// Crash loads the failure scene 4 seconds in, which is before the 9-second
				// easeInBack tween of cams[2] toward TjTweenEnd finishes.
				Invoke("Crash",4.0f);
			}
		}


		else if(LevelSelection.clickedLevel == 7)
		{
			if(totalCarsOnStage >= 14 || totalCarsOnStage3 >= 14 || totalCarsOnStage5 >= 14)
			{
				print("traffic jam");
				PublicScript.isGameOver=true;
				camIndex=2;
				
				SwitchCam();
				
				iTween.MoveTo(GameController.GameControllerInstance.cams[2], iTween.Hash("x",GameController.GameControllerInstance.TjTweenEnd.transform.position.x, "y",GameController.GameControllerInstance.TjTweenEnd.transform.position.y, "z",GameController.GameControllerInstance.TjTweenEnd.transform.position.z,"time",9,"delay",0,"easetype","easeInBack" ));
				Invoke("Crash",4.0f);
			}
		}

		else if(LevelSelection.clickedLevel == 8)
		{
			if(totalCarsOnStage >= 26 || totalCarsOnStage3 >= 26 || totalCarsOnStage5 >= 26)
			{
				print("traffic jam");
				PublicScript.isGameOver=true;
				camIndex=2;
				
				SwitchCam();
				
				iTween.MoveTo(GameController.GameControllerInstance.cams[2], iTween.Hash("x",GameController.GameControllerInstance.TjTweenEnd.transform.position.x, "y",GameController.GameControllerInstance.TjTweenEnd.transform.position.y, "z",GameController.GameControllerInstance.TjTweenEnd.transform.position.z,"time",9,"delay",0,"easetype","easeInBack" ));
				Invoke("Crash",4.0f);
			}
		}

		else if(LevelSelection.clickedLevel == 9)
		{
			if(totalCarsOnStage >= 34 || totalCarsOnStage3 >= 34 || totalCarsOnStage5 >= 34)
			{
				print("traffic jam");
				PublicScript.isGameOver=true;
				camIndex=2;
				
				SwitchCam();
				
				iTween.MoveTo(GameController.GameControllerInstance.cams[2], iTween.Hash("x",GameController.GameControllerInstance.TjTweenEnd.transform.position.x, "y",GameController.GameControllerInstance.TjTweenEnd.transform.position.y, "z",GameController.GameControllerInstance.TjTweenEnd.transform.position.z,"time",9,"delay",0,"easetype","easeInBack" ));
				Invoke("Crash",4.0f);
			}
		}

		else if(LevelSelection.clickedLevel == 10)
		{
			if(totalCarsOnStage >= 34 || totalCarsOnStage3 >= 34 || totalCarsOnStage5 >= 34)
			{
				print("traffic jam");
				PublicScript.isGameOver=true;
				camIndex=2;
				
				SwitchCam();
				
				iTween.MoveTo(GameController.GameControllerInstance.cams[2], iTween.Hash("x",GameController.GameControllerInstance.TjTweenEnd.transform.position.x, "y",GameController.GameControllerInstance.TjTweenEnd.transform.position.y, "z",GameController.GameControllerInstance.TjTweenEnd.transform.position.z,"time",9,"delay",0,"easetype","easeInBack" ));
				Invoke("Crash",4.0f);
			}
		}

		else if(LevelSelection.clickedLevel == 4)
		{
			if(totalCarsOnStage >= 12 || totalCarsOnStageOpposite >= 12)
			{
				print("traffic jam");
				PublicScript.isGameOver=true;
				camIndex=2;
				
				SwitchCam();
				
				iTween.MoveTo(GameController.GameControllerInstance.cams[2], iTween.Hash("x",GameController.GameControllerInstance.TjTweenEnd.transform.position.x, "y",GameController.GameControllerInstance.TjTweenEnd.transform.position.y, "z",GameController.GameControllerInstance.TjTweenEnd.transform.position.z,"time",9,"delay",0,"easetype","easeInBack" ));
				Invoke("Crash",4.0f);
			}
		}

		else if(LevelSelection.clickedLevel == 13)
		{
			if(totalCarsOnStage >= 34 || totalCarsOnStageOpposite >= 34)
			{
				print("traffic jam");
				PublicScript.isGameOver=true;
				camIndex=2;
				
				SwitchCam();
				
				iTween.MoveTo(GameController.GameControllerInstance.cams[2], iTween.Hash("x",GameController.GameControllerInstance.TjTweenEnd.transform.position.x, "y",GameController.GameControllerInstance.TjTweenEnd.transform.position.y, "z",GameController.GameControllerInstance.TjTweenEnd.transform.position.z,"time",9,"delay",0,"easetype","easeInBack" ));
				Invoke("Crash",4.0f);
			}
		}

		else if(LevelSelection.clickedLevel == 20)
		{
			if(totalCarsOnStage >= 34 || totalCarsOnStageOpposite >= 34)
			{
				print("traffic jam");
				PublicScript.isGameOver=true;
				camIndex=2;
				
				SwitchCam();
				
				iTween.MoveTo(GameController.GameControllerInstance.cams[2], iTween.Hash("x",GameController.GameControllerInstance.TjTweenEnd.transform.position.x, "y",GameController.GameControllerInstance.TjTweenEnd.transform.position.y, "z",GameController.GameControllerInstance.TjTweenEnd.transform.position.z,"time",9,"delay",0,"easetype","easeInBack" ));
				Invoke("Crash",4.0f);
			}
		}

		else
		{
			// For level 1, the wave from Start makes totalCarsOnStage 1, so the spawn that brings
			// it to 10 ends the level.
			if(totalCarsOnStage >= 10 || totalCarsOnStageOpposite >= 10)
			{
				print("traffic jam");
				PublicScript.isGameOver=true;
				camIndex=2;
				
				SwitchCam();
				
				iTween.MoveTo(GameController.GameControllerInstance.cams[2], iTween.Hash("x",GameController.GameControllerInstance.TjTweenEnd.transform.position.x, "y",GameController.GameControllerInstance.TjTweenEnd.transform.position.y, "z",GameController.GameControllerInstance.TjTweenEnd.transform.position.z,"time",9,"delay",0,"easetype","easeInBack" ));
				Invoke("Crash",4.0f);
			}
		}
	}
	
	void OnMultiTap(Tap tap)
	{
		// Casts from the main camera through the tap point with no distance limit. Only the first
		// collider hit is tested, and it has one tag, so at most one of the four branches runs.
		Ray ray = Camera.main.ScreenPointToRay(tap.pos);
		RaycastHit hit = new RaycastHit();
		if (Physics.Raycast(ray, out hit, Mathf.Infinity))
		{
			if (hit.collider.transform.tag == "signal_1")
			{    
			// The click plays at the main camera's position whether or not the tap changes the
			// signal.
			AudioSource.PlayClipAtPoint(click, GameObject.FindWithTag("MainCamera").transform.position);

				// Turns green only while the blocker is active and no dash is flagged. In every
				// other case, including a tap while already green, red is restored through a
				// near-immediate Invoke.
				if(target.activeInHierarchy && ObjectMoving.isDashed == false)
				{

						target.SetActive(false);
						GreenSignal.SetActive(true);
						RedSignal.SetActive(false);
						// Stored in the field go, unlike the locals used by the other signals, so
						// DrawSignal can reach these cars later. Cars spawned after this tap are
						// not in the list.
						go = GameObject.FindGameObjectsWithTag("AiCar");
						for(int i =0;i < go.Length;i++)
						{
							// Every car tagged AiCar is set to its own maximum speed.
							go[i].GetComponent<ObjectMoving>().velocitySpeed = go[i].GetComponent<ObjectMoving>().maxVelocitySpeed;
							// The second assignment replaces the first, leaving X and Y position
							// and all rotation frozen, so the car moves only along Z.
							go[i].rigidbody.constraints = RigidbodyConstraints.FreezeRotationZ;
							go[i].rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation;
						}
				}

				else
				{
					// Invoke runs DrawSignal on a later frame rather than inside this handler,
					// even with so short a delay.
					Invoke ("DrawSignal", 0.0001f);
				}

			}

			if (hit.collider.transform.tag == "signal_2")
			{   
				AudioSource.PlayClipAtPoint(click, GameObject.FindWithTag("MainCamera").transform.position);
				// Signal 2 also checks ObjectMoving.isDashed but acts on AiCarOpposite cars
				// through ObjectMovingOpposite. Its go is a local that hides the field, so
				// DrawSignal2 cannot reach these cars.
				if(target2.activeInHierarchy && ObjectMoving.isDashed == false)
				{
						target2.SetActive(false);
						GreenSignal2.SetActive(true);
						RedSignal2.SetActive(false);
						GameObject[] go = GameObject.FindGameObjectsWithTag("AiCarOpposite");
						for(int i =0;i < go.Length;i++)
						{
							go[i].GetComponent<ObjectMovingOpposite>().velocitySpeed = go[i].GetComponent<ObjectMovingOpposite>().maxVelocitySpeed;
							go[i].rigidbody.constraints = RigidbodyConstraints.FreezeRotationZ;
							go[i].rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation;
						}
				}
				else
				Invoke ("DrawSignal2", 0.0001f);
			}


			if (hit.collider.transform.tag == "signal_3")
			{  
				Debug.Log("third signal working");
				AudioSource.PlayClipAtPoint(click, GameObject.FindWithTag("MainCamera").transform.position);
				// Signal 3 checks ObjectMoving2.isDashed and releases AiCar2 cars.
				if(target3.activeInHierarchy && ObjectMoving2.isDashed == false)
				{
					target3.SetActive(false);
					GreenSignal3.SetActive(true);
					RedSignal3.SetActive(false);
					GameObject[] go = GameObject.FindGameObjectsWithTag("AiCar2");
					for(int i =0;i < go.Length;i++)
					{
						go[i].GetComponent<ObjectMoving2>().velocitySpeed = go[i].GetComponent<ObjectMoving2>().maxVelocitySpeed;
						go[i].rigidbody.constraints = RigidbodyConstraints.FreezeRotationZ;
						go[i].rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation;
					}
				}
					else
						Invoke ("DrawSignal3", 0.0001f);
			}

			if (hit.collider.transform.tag == "signal_5")
			{  
				Debug.Log("fifth signal working");
				AudioSource.PlayClipAtPoint(click, GameObject.FindWithTag("MainCamera").transform.position);
				// Signal 5 checks ObjectMoving3.isDashed and releases AiCar3 cars.
				if(target5.activeInHierarchy && ObjectMoving3.isDashed == false)
				{
					target5.SetActive(false);
					GreenSignal5.SetActive(true);
					RedSignal5.SetActive(false);
					GameObject[] go = GameObject.FindGameObjectsWithTag("AiCar3");
					for(int i =0;i < go.Length;i++)
					{
						go[i].GetComponent<ObjectMoving3>().velocitySpeed = go[i].GetComponent<ObjectMoving3>().maxVelocitySpeed;
						go[i].rigidbody.constraints = RigidbodyConstraints.FreezeRotationZ;
						go[i].rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation;
					}
				}
				else
					Invoke ("DrawSignal5", 0.0001f);
			}
		}
		
	}

	public void SwitchCam()
	{
		// Each pass deactivates cams[i] and then reactivates cams[camIndex], so only that camera
		// is left on. With three cameras and camIndex 2, the pass at i=2 turns camera 2 off and on
		// again. An empty cams array leaves everything as it was.
		for(int i=0;i<cams.Length;i++)
		{
			cams[i].SetActive(false);           
			
			cams[camIndex].SetActive(true);
			
		}
	}

	void SendCar () {
		// Runs on the InvokeRepeating timer from Start. The tick count advances even while spawns
		// are gated off, so the CarTimeInterval cycle keeps running through the intro.
		enemyCountDown++;
		CheckForCarEntry ();
	}

	void CheckForCarEntry () {

		// Indices change only in SpawnCar, but they are wrapped here on every tick so each is back
		// in range before the next spawn reads it.
		if(carOpponentPos >= posOpponents.Length-1)
		{
			carOpponentPos = 0;
		}

		if(carOpponentPosOpp >= posOpponentsOpp.Length-1)
		{
			carOpponentPosOpp = 0;
		}
		if(carPos >= pos.Length-1)
		{
			carPos = 0;

		}

		if(carPos2 >= pos2.Length-1)
		{
			carPos2 = 0;
		}

		if(carPos3 >= pos3.Length-1)
		{
				carPos3 = 0;
		}

		if(carPosOpposite >= posOpposite.Length-1)
		{
			carPosOpposite = 0;
		}

		// Only the first five entries are compared. A tick matching several of them still spawns a
		// single wave.
		if (enemyCountDown == CarTimeInterval [0] || enemyCountDown == CarTimeInterval [1] || enemyCountDown == CarTimeInterval [2] || enemyCountDown == CarTimeInterval [3] || enemyCountDown == CarTimeInterval [4]) {
			if (ObjectMoving.isDashed == false && PublicScript.isGameOver == false && IsCamReachesPosBool == true) {
				SpawnCar ();
				
			}
		}
		
		// Checked after the spawn test, so the tick equal to the last entry still spawns and the
		// following tick resets the count.
		if (enemyCountDown > CarTimeInterval [CarTimeInterval.Length - 1]) {
			enemyCountDown = 0;
			
		}
	}

	void SpawnCar () {

		Debug.Log("in the spawn function after true");
		// The counts rise before CheckForTrafficJam runs, so a limit reached there already
		// includes this wave. The wave is still instantiated after the jam is flagged.
		totalCarsOnStage++;

		if(LevelSelection.clickedLevel == 3 || LevelSelection.clickedLevel == 4)
		{
			totalCarsOnStageOpposite++;
		}

		if(LevelSelection.clickedLevel == 7 || LevelSelection.clickedLevel == 8 || LevelSelection.clickedLevel == 9 || LevelSelection.clickedLevel == 10)
		{
			totalCarsOnStage3++;
			totalCarsOnStage5++;
		}
		
		CheckForTrafficJam ();

		CarPosition = new Vector3(pos[carPos].transform.position.x,pos[carPos].transform.position.y,pos[carPos].transform.position.z);
		carPositionOpp = new Vector3(posOpponents[carOpponentPos].transform.position.x,posOpponents[carOpponentPos].transform.position.y,posOpponents[carOpponentPos].transform.position.z);
		// TruckPos always reads posOpponents[1], whatever carOpponentPos holds.
		TruckPos = new Vector3(posOpponents[1].transform.position.x,posOpponents[1].transform.position.y,posOpponents[1].transform.position.z);

		// Uses carPos before it is incremented: slots 1 and 3 bring a truck at posOpponents[1],
		// and any other slot brings a car at posOpponents[carOpponentPos].
		if(carPos == 1 || carPos == 3)
		{
			// Resources.Load looks prefabs up by path under a Resources folder, so these names
			// must match the asset names exactly.
			Instantiate(Resources.Load("truckOpponent"),TruckPos, Quaternion.AngleAxis(90.0f , new Vector3(0.0f,180.0f,0.0f)));
		}
		else
		{
		Instantiate(Resources.Load("carOpponenet"),carPositionOpp, Quaternion.AngleAxis(90.0f , new Vector3(0.0f,180.0f,0.0f)));
		}

		// All six indices advance together. CarPosition was captured before this point, but the
		// opposite and second-lane positions below read the incremented values.
		carPos++;
		carOpponentPos++;
		carOpponentPosOpp++;
		carPosOpposite++;
		carPos2++;
		carPos3++;
		// Levels 3, 4, 7, 9, 12, 14, 17 and 18 add an oncoming Car3Opposite with a 180-degree
		// angle, and level 10 adds a Car3 in the second lane. Every other level spawns a single
		// Car1 or Car2 at CarPosition.
		if(LevelSelection.clickedLevel == 1)
		{
			Instantiate(Resources.Load("Car1"),CarPosition,Quaternion.AngleAxis(0.0f,new Vector3(0.0f,180.0f,0.0f)));

		}

		if(LevelSelection.clickedLevel == 2)
		{

			Instantiate(Resources.Load("Car2"),CarPosition,Quaternion.AngleAxis(0.0f,new Vector3(0.0f,180.0f,0.0f)));
		}

		if(LevelSelection.clickedLevel == 3)
		{
			CarPositionOposite = new Vector3(posOpposite[carPosOpposite].transform.position.x,posOpposite[carPosOpposite].transform.position.y,posOpposite[carPosOpposite].transform.position.z);
			Instantiate(Resources.Load("Car2"),CarPosition,Quaternion.AngleAxis(0.0f,new Vector3(0.0f,180.0f,0.0f)));
			Instantiate(Resources.Load("Car3Opposite"),CarPositionOposite,Quaternion.AngleAxis(180.0f,new Vector3(0.0f,180.0f,0.0f)));
		}
		
		if(LevelSelection.clickedLevel == 4)
		{
			
			CarPositionOposite = new Vector3(posOpposite[carPosOpposite].transform.position.x,posOpposite[carPosOpposite].transform.position.y,posOpposite[carPosOpposite].transform.position.z);
			Instantiate(Resources.Load("Car2"),CarPosition,Quaternion.AngleAxis(0.0f,new Vector3(0.0f,180.0f,0.0f)));
			Instantiate(Resources.Load("Car3Opposite"),CarPositionOposite,Quaternion.AngleAxis(180.0f,new Vector3(0.0f,180.0f,0.0f)));
		}
		
		if(LevelSelection.clickedLevel == 5)
		{
			Instantiate(Resources.Load("Car2"),CarPosition,Quaternion.AngleAxis(0.0f,new Vector3(0.0f,180.0f,0.0f)));
		}
		
		if(LevelSelection.clickedLevel == 6)
		{
			Instantiate(Resources.Load("Car1"),CarPosition,Quaternion.AngleAxis(0.0f,new Vector3(0.0f,180.0f,0.0f)));
		}

		if(LevelSelection.clickedLevel == 7)
		{
			
			CarPositionOposite = new Vector3(posOpposite[carPosOpposite].transform.position.x,posOpposite[carPosOpposite].transform.position.y,posOpposite[carPosOpposite].transform.position.z);
			Instantiate(Resources.Load("Car2"),CarPosition,Quaternion.AngleAxis(0.0f,new Vector3(0.0f,180.0f,0.0f)));
			Instantiate(Resources.Load("Car3Opposite"),CarPositionOposite,Quaternion.AngleAxis(180.0f,new Vector3(0.0f,180.0f,0.0f)));
		}
		
		if(LevelSelection.clickedLevel == 8)
		{
			Instantiate(Resources.Load("Car2"),CarPosition,Quaternion.AngleAxis(0.0f,new Vector3(0.0f,180.0f,0.0f)));
		}
		
		if(LevelSelection.clickedLevel == 9)
		{
			CarPositionOposite = new Vector3(posOpposite[carPosOpposite].transform.position.x,posOpposite[carPosOpposite].transform.position.y,posOpposite[carPosOpposite].transform.position.z);
			Instantiate(Resources.Load("Car2"),CarPosition,Quaternion.AngleAxis(0.0f,new Vector3(0.0f,180.0f,0.0f)));
			Instantiate(Resources.Load("Car3Opposite"),CarPositionOposite,Quaternion.AngleAxis(180.0f, new Vector3(0.0f,180.0f,0.0f)));
		}

		if(LevelSelection.clickedLevel == 10)
		{
			CarPosition2 = new Vector3(pos2[carPos2].transform.position.x,pos2[carPos2].transform.position.y,pos2[carPos2].transform.position.z);
			Instantiate(Resources.Load("Car1"),CarPosition,Quaternion.AngleAxis(0.0f,new Vector3(0.0f,180.0f,0.0f)));
			Instantiate(Resources.Load("Car3"),CarPosition2,Quaternion.AngleAxis(0.0f,new Vector3(0.0f,180.0f,0.0f)));
		}
		
		if(LevelSelection.clickedLevel == 11)
		{
			Instantiate(Resources.Load("Car1"),CarPosition,Quaternion.AngleAxis(0.0f,new Vector3(0.0f,180.0f,0.0f)));
		}
		
		if(LevelSelection.clickedLevel == 12)
		{
			CarPositionOposite = new Vector3(posOpposite[carPosOpposite].transform.position.x,posOpposite[carPosOpposite].transform.position.y,posOpposite[carPosOpposite].transform.position.z);
			Instantiate(Resources.Load("Car2"),CarPosition,Quaternion.AngleAxis(0.0f,new Vector3(0.0f,180.0f,0.0f)));
			Instantiate(Resources.Load("Car3Opposite"),CarPositionOposite,Quaternion.AngleAxis(180.0f, new Vector3(0.0f,180.0f,0.0f)));
		}

		if(LevelSelection.clickedLevel == 13)
		{
			Instantiate(Resources.Load("Car2"),CarPosition,Quaternion.AngleAxis(0.0f,new Vector3(0.0f,180.0f,0.0f)));
		}

		if(LevelSelection.clickedLevel == 14)
		{
			CarPositionOposite = new Vector3(posOpposite[carPosOpposite].transform.position.x,posOpposite[carPosOpposite].transform.position.y,posOpposite[carPosOpposite].transform.position.z);
			Instantiate(Resources.Load("Car2"),CarPosition,Quaternion.AngleAxis(0.0f,new Vector3(0.0f,180.0f,0.0f)));
			Instantiate(Resources.Load("Car3Opposite"),CarPositionOposite,Quaternion.AngleAxis(180.0f, new Vector3(0.0f,180.0f,0.0f)));
		}

		if(LevelSelection.clickedLevel == 15)
		{
			Instantiate(Resources.Load("Car1"),CarPosition,Quaternion.AngleAxis(0.0f,new Vector3(0.0f,180.0f,0.0f)));
		}
		
		if(LevelSelection.clickedLevel == 16)
		{
			Instantiate(Resources.Load("Car2"),CarPosition,Quaternion.AngleAxis(0.0f,new Vector3(0.0f,180.0f,0.0f)));
		}
		if(LevelSelection.clickedLevel == 17)
		{
			CarPositionOposite = new Vector3(posOpposite[carPosOpposite].transform.position.x,posOpposite[carPosOpposite].transform.position.y,posOpposite[carPosOpposite].transform.position.z);
			Instantiate(Resources.Load("Car2"),CarPosition,Quaternion.AngleAxis(0.0f,new Vector3(0.0f,180.0f,0.0f)));
			Instantiate(Resources.Load("Car3Opposite"),CarPositionOposite,Quaternion.AngleAxis(180.0f, new Vector3(0.0f,180.0f,0.0f)));

		}

		if(LevelSelection.clickedLevel == 18)
		{
			CarPositionOposite = new Vector3(posOpposite[carPosOpposite].transform.position.x,posOpposite[carPosOpposite].transform.position.y,posOpposite[carPosOpposite].transform.position.z);
			Instantiate(Resources.Load("Car2"),CarPosition,Quaternion.AngleAxis(0.0f,new Vector3(0.0f,180.0f,0.0f)));
			Instantiate(Resources.Load("Car3Opposite"),CarPositionOposite,Quaternion.AngleAxis(180.0f,new Vector3(0.0f,180.0f,0.0f)));
		}

		if(LevelSelection.clickedLevel == 19)
		{
			Instantiate(Resources.Load("Car2"),CarPosition,Quaternion.AngleAxis(0.0f,new Vector3(0.0f,180.0f,0.0f)));
		}
		
		if(LevelSelection.clickedLevel == 20)
		{
			Instantiate(Resources.Load("Car1"),CarPosition,Quaternion.AngleAxis(0.0f,new Vector3(0.0f,180.0f,0.0f)));
		}
		
	}

	void DrawSignal5()
	{
		// Restores red on signal 5 and shows its blocker again. Unlike DrawSignal, it leaves the
		// AiCar3 cars as the green tap left them; DrawSignal3 and DrawSignal2 below do the same
		// for signals 3 and 2.
		target5.SetActive (true);
		GreenSignal5.SetActive (false);
		RedSignal5.SetActive (true);
	}

	void DrawSignal3()
	{
		target3.SetActive (true);
		GreenSignal3.SetActive (false);
		RedSignal3.SetActive (true);
	}


	void DrawSignal2()
	{
		target2.SetActive (true);
		GreenSignal2.SetActive (false);
		RedSignal2.SetActive (true);
	}


	/// <summary>
	/// This redraws the red signal and acts on the cars that the last green tap on signal 1 stored
	/// in go, skipping those already gone.
	/// </summary>
	void DrawSignal()
	{
		target.SetActive (true);
		GreenSignal.SetActive (false);
		RedSignal.SetActive (true);
		// These cars get the same full speed and Z-only constraints as on the green tap, so
		// switching back to red does not halt cars already released.
		for(int i =0;i < go.Length;i++)
		{
			if(!go[i]) continue;
			go[i].GetComponent<ObjectMoving>().velocitySpeed = go[i].GetComponent<ObjectMoving>().maxVelocitySpeed;
			go[i].rigidbody.constraints = RigidbodyConstraints.FreezeRotationZ;
			go[i].rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation;
		}
	}
}
