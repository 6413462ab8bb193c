/*
 * Moves a third group of cars along +z at a speed rewritten every frame. A "target5" trigger stops
 * the car, though in level 2 only once z is at or below -11. An "AiCar3" contact stops the car in
 * place, and "finishTarget" adds score and decrements totalCarsOnStage5. Crash handling uses the
 * same masses, forces and timings as ObjectMoving2, and RemoveScript then disables the movers of
 * all six tag groups.
 */
using UnityEngine;

public class ObjectMoving3 : MonoBehaviour {   
	public float velocitySpeed;
	public float maxVelocitySpeed;
	/// <summary>
	/// Static to ObjectMoving3 only, separate from the isDashed flags of the other two mover
	/// classes.
	/// </summary>
	public static bool isDashed;
	float dist;
	public bool isReached, isReleased;
	public static ObjectMoving3 objectMoving3Instance;
	GameObject[] go;
	GameObject[] go2;
	GameObject[] go3;
	GameObject[] goOpp;
	GameObject[] goTruckOpp;
	GameObject[] goOppOppos;

	// Use this for initialization
	void Start () {
		objectMoving3Instance = this;
		isReached = false;
		isDashed = false;
		isReleased = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Assigned every frame, which keeps only z motion at velocitySpeed.
		rigidbody.velocity = Vector3.forward * velocitySpeed;
	}
	void OnTriggerEnter(Collider col)
	{
		// Chained to the next if, so in these levels the final else does not run.
		if(LevelSelection.clickedLevel == 6 || LevelSelection.clickedLevel == 7 || LevelSelection.clickedLevel == 8 || LevelSelection.clickedLevel == 9 || LevelSelection.clickedLevel == 10){
			// Levels 6 to 10, and every level other than 2, stop at the first target5 entry with
			// no z test.
			if(col.gameObject.tag == "target5" && !isDashed && !isReached)
			{
				isReached = true;
				velocitySpeed = 0;
				gameObject.rigidbody.constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
			}
			else
			{
				velocitySpeed = maxVelocitySpeed;
			}
		}
		else if(LevelSelection.clickedLevel == 2){
			if(col.gameObject.tag == "target5" && !isDashed && !isReached)
			{
				// Level 2 example: z = -12 passes -12 <= -11 and stops; z = -5 keeps full speed.
				if(transform.position.z <= -11)
				{
						isReached = true;
						velocitySpeed = 0;
						gameObject.rigidbody.constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
				}
				else
				{
					velocitySpeed = maxVelocitySpeed;
				}
			}
			else
			{
				velocitySpeed = maxVelocitySpeed;
			}
		}
		else{
			if(col.gameObject.tag == "target5" && !isDashed && !isReached)
			{
				isReached = true;
				velocitySpeed = 0;
				gameObject.rigidbody.constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
			}
			else
			{
				velocitySpeed = maxVelocitySpeed;
			}
		}
	}
	
	void Crash()
	{
		// Invoked by name 4.5 s after either crash branch runs.
		Application.LoadLevel("LevelFailed");
	}
	void OnCollisionEnter(Collision col)
	{
		// A stop behind AiCar3 leaves isReached false, so a later trigger can restore speed.
		if(col.gameObject.tag == "AiCar3" && !isDashed && !isReleased)
		{
			velocitySpeed = 0;
			gameObject.rigidbody.constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
		}
		// This tests AiCar, not AiCar3; by precedence, any AiCar contact pushes back, and
		// AiCarOpposite pushes back only while dashed.
		if(col.gameObject.tag == "AiCar" || col.gameObject.tag == "AiCarOpposite" && isDashed)
		{
			rigidbody.AddForce(Vector3.back * 3);
		}
		// This matches target3, while the trigger stop matches target5.
		if(col.gameObject.tag == "target3" && isDashed)
		{
			rigidbody.constraints = RigidbodyConstraints.FreezeRotationZ;
		}
		// For example, totalCarsOnStage5 4 becomes 3, and score and levelScore each rise by 10.
		if(col.gameObject.tag == "finishTarget" && !PublicScript.isGameOver)
		{
			GameController.carCount++;
			PublicScript.score += 10;
			PublicScript.levelScore +=10;
			
			GameController.totalCarsOnStage5--;
			GameController.GameControllerInstance.UpdateCarCount();
			PublicScript.PublicScriptInst.CheckForLevelComplete();
			Destroy(gameObject);
		}
		// Ends with both bodies at RigidbodyConstraints.None.
		if(col.gameObject.tag == "truckOpponenet" && !PublicScript.isLevelComplete)
		{ 
			PublicScript.isGameOver = true;
			isDashed = true;
			iTween.MoveTo(GameController.GameControllerInstance.cams[1],iTween.Hash("x", GameController.GameControllerInstance.CrashTweenEnd.transform.position.x, "y", GameController.GameControllerInstance.CrashTweenEnd.transform.position.y, "z", GameController.GameControllerInstance.CrashTweenEnd.transform.position.z, "time", 9, "delay", 0, "easetype", "easeInBack" ));		
			gameObject.rigidbody.constraints = RigidbodyConstraints.None;
			Instantiate(Resources.Load("carDash"),transform.position,Quaternion.AngleAxis(180, new Vector3(0,0,0)));
			Instantiate(Resources.Load("dust"),transform.position,Quaternion.AngleAxis(180, new Vector3(0,0,0)));
			col.gameObject.layer = 8;
			col.gameObject.rigidbody.mass = 20;
			// The truck gets mass 20 and an explosion of 2 at radius 5 with upwards modifier 25;
			// this car gets mass 1000 with force 5 at radius 10 and upwards modifier 50.
			col.gameObject.rigidbody.AddExplosionForce(2.0f,col.gameObject.transform.position,5.0f,25.0f);
			col.gameObject.GetComponent<Rigidbody>().interpolation = RigidbodyInterpolation.Interpolate;
			col.rigidbody.AddForce(Vector3.back * 5);
			col.gameObject.rigidbody.constraints = RigidbodyConstraints.None;
			ObjectMovingOpponent.objMovingOpponentInstance.oppVelocitySpeed = 5;
			gameObject.rigidbody.mass = 1000;
			gameObject.rigidbody.AddExplosionForce(5.0f,col.gameObject.transform.position,10.0f,50.0f);
			gameObject.GetComponent<Rigidbody>().interpolation = RigidbodyInterpolation.Interpolate;
			rigidbody.AddForce(Vector3.back * 5);
			// Update drives forward at 5 until RemoveScript disables ObjectMoving3 one second
			// later.
			velocitySpeed = 5;
			Invoke("RemoveScript",1);
			Invoke("Crash",4.5f);
			CameraShake.shake = 0.5f;
			Invoke("ChangeCam",1);
			// No null test here, so cardashSound.instance must exist when a truck is hit.
			cardashSound.instance.carDashSoundFun();
		}
		
		// The isLevelComplete guard applies to both opponents.
		if((col.gameObject.tag == "carOpponenet" || col.gameObject.tag == "carOpponenetOppos") && !PublicScript.isLevelComplete)
		{
			PublicScript.isGameOver = true;
			isDashed = true;
			iTween.MoveTo(GameController.GameControllerInstance.cams[1],iTween.Hash("x", GameController.GameControllerInstance.CrashTweenEnd.transform.position.x, "y", GameController.GameControllerInstance.CrashTweenEnd.transform.position.y, "z", GameController.GameControllerInstance.CrashTweenEnd.transform.position.z, "time", 9, "delay", 0, "easetype", "easeInBack" ));
			// Only Z rotation is frozen on this car; the opponent's constraints are left
			// unchanged.
			rigidbody.constraints = RigidbodyConstraints.FreezeRotationZ ;
			Instantiate(Resources.Load("carDash"),transform.position,Quaternion.AngleAxis(180, new Vector3(0,0,0)));
			Instantiate(Resources.Load("dust"),transform.position,Quaternion.AngleAxis(180, new Vector3(0,0,0)));
			col.gameObject.layer = 8;
			col.gameObject.rigidbody.mass = 1000;
			col.gameObject.rigidbody.AddExplosionForce(5.0f,col.gameObject.transform.position,10.0f,50.0f);
			col.gameObject.GetComponent<Rigidbody>().interpolation = RigidbodyInterpolation.Interpolate;
			col.rigidbody.AddForce(Vector3.back * 5);
			rigidbody.constraints = RigidbodyConstraints.FreezeRotationZ ;
			ObjectMovingOpponent.objMovingOpponentInstance.oppVelocitySpeed = 5;
			gameObject.rigidbody.mass = 1000;
			gameObject.rigidbody.AddExplosionForce(5.0f,col.gameObject.transform.position,10.0f,50.0f);
			gameObject.GetComponent<Rigidbody>().interpolation = RigidbodyInterpolation.Interpolate;
			rigidbody.AddForce(Vector3.back * 5);
			velocitySpeed = 5;
			Invoke("RemoveScript",1);
			Invoke("Crash",4.5f);
			CameraShake.shake = 0.5f;
			Invoke("ChangeCam",1);
			// Plays at the MainCamera-tagged object, only when one exists.
			if(GameObject.FindWithTag("MainCamera") != null)
			AudioSource.PlayClipAtPoint(GameController.GameControllerInstance.dash,GameObject.FindWithTag("MainCamera").transform.position);
		}
	}
	void ChangeCam()
	{
		// camIndex is set first, then SwitchCam runs with index 1.
		GameController.GameControllerInstance.camIndex = 1;
		GameController.GameControllerInstance.SwitchCam();
	}
	void RemoveScript()
	{
		// Covers the AiCar, AiCar2 and AiCar3 groups plus the three opponent tags. Each found
		// object must carry the matching script, or the loop throws on null.
		go = GameObject.FindGameObjectsWithTag("AiCar");
		go2 = GameObject.FindGameObjectsWithTag("AiCar2");
		go3 = GameObject.FindGameObjectsWithTag("AiCar3");
		goOpp = GameObject.FindGameObjectsWithTag("carOpponenet");
		goTruckOpp = GameObject.FindGameObjectsWithTag("truckOpponenet");
		goOppOppos = GameObject.FindGameObjectsWithTag("carOpponenetOppos");
		for(int i =0; i<goOpp.Length; i++)
		{
			goOpp[i].GetComponent<ObjectMovingOpponent>().enabled = false;
			// Each opponent car gets a forward AddForce of 5.
			goOpp[i].rigidbody.AddForce(Vector3.forward * 5);
		}
		
		for(int i =0; i<go.Length; i++)
		{
			go[i].GetComponent<ObjectMoving>().enabled = false;
		}
		for(int i =0; i<goTruckOpp.Length; i++)
		{
			goTruckOpp[i].GetComponent<ObjectMovingOpponent>().enabled = false;
		}
		for(int i =0; i<goOppOppos.Length; i++)
		{
			goOppOppos[i].GetComponent<ObjectMovingOpponentOppos>().enabled = false;
		}
		for(int i =0; i<go2.Length; i++)
		{
			go2[i].GetComponent<ObjectMoving2>().enabled = false;
		}
		for(int i =0; i<go3.Length; i++)
		{
			// Disables ObjectMoving3 on AiCar3-tagged objects, which stops their velocity writes.
			go3[i].GetComponent<ObjectMoving3>().enabled = false;
		}
	}
}
