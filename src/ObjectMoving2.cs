/*
 * Moves a second group of cars along +z at a speed rewritten every frame. A "target3" trigger
 * stops the car only once its z has passed a limit that depends on the level, and an "AiCar2"
 * contact stops it in place. Reaching "finishTarget" adds score and decrements totalCarsOnStage3.
 * A truck or car-opponent hit sets game over, throws the bodies, and schedules RemoveScript and
 * ChangeCam at 1 s and Crash at 4.5 s. The static isDashed belongs to this class alone.
 */
using UnityEngine;

public class ObjectMoving2 : MonoBehaviour {   
	public float velocitySpeed;
	public float maxVelocitySpeed;
	/// <summary>
	/// A separate field from ObjectMoving.isDashed, so a crash flagged in one class leaves the
	/// other class's target and queue checks unaffected.
	/// </summary>
	public static bool isDashed;
	float dist;
	public bool isReached, isReleased;
	public static ObjectMoving2 objectMoving2Instance;
	GameObject[] go;
	GameObject[] go2;
	GameObject[] goOpp;
	GameObject[] goTruckOpp;
	GameObject[] goOppOppos;

	// Use this for initialization
	void Start () {
		objectMoving2Instance = this;
		isReached = false;
		isDashed = false;
		isReleased = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Assigned each frame, so x and y velocity are zeroed and z equals velocitySpeed.
		rigidbody.velocity = Vector3.forward * velocitySpeed;
	}
	void OnTriggerEnter(Collider col)
	{
		// Chained to the next if, so for these levels the closing else branch does not run.
		if(LevelSelection.clickedLevel == 6 || LevelSelection.clickedLevel == 7 || LevelSelection.clickedLevel == 8 || LevelSelection.clickedLevel == 9 || LevelSelection.clickedLevel == 10){
			// The level sets the z limit: 2 for levels 6 to 10, -11 for level 2, and 1 for every
			// other level, including 5.
			if(col.gameObject.tag == "target3" && !isDashed && !isReached)
			{
				// Example: in level 7, z = 1.5 passes (1.5 <= 2) and the car stops; z = 3 keeps
				// full speed with isReached still false, so a later entry can stop it.
				if(transform.position.z <= 2)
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
		else if(LevelSelection.clickedLevel == 2){
			if(col.gameObject.tag == "target3" && !isDashed && !isReached)
			{
				// Level 2 example: z = -8 fails -8 <= -11, so the car keeps moving at
				// maxVelocitySpeed.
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
			if(col.gameObject.tag == "target3" && !isDashed && !isReached)
			{
				if(transform.position.z <= 1)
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
	}

	void Crash()
	{
		// Invoked by name 4.5 s after either crash branch runs.
		Application.LoadLevel("LevelFailed");
	}
	void OnCollisionEnter(Collision col)
	{
		// Stops and freezes without setting isReached, so a later trigger entry can restore speed.
		if(col.gameObject.tag == "AiCar2" && !isDashed && !isReleased)
		{
			velocitySpeed = 0;
			gameObject.rigidbody.constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
		}
		// Because && binds first, an AiCar2 contact always pushes back, while AiCarOpposite pushes
		// back only when dashed.
		if(col.gameObject.tag == "AiCar2" || col.gameObject.tag == "AiCarOpposite" && isDashed)
		{
			rigidbody.AddForce(Vector3.back * 3);
		}
		// After a crash, a target3 contact leaves only Z rotation frozen and frees position.
		if(col.gameObject.tag == "target3" && isDashed)
		{
			rigidbody.constraints = RigidbodyConstraints.FreezeRotationZ;
		}
		// Scores 10 on score and on levelScore. CheckForLevelComplete runs before Destroy, and
		// Destroy is deferred to the end of the frame.
		if(col.gameObject.tag == "finishTarget" && !PublicScript.isGameOver)
		{
			GameController.carCount++;
			PublicScript.score += 10;
			PublicScript.levelScore +=10;
			GameController.totalCarsOnStage3--;
			GameController.GameControllerInstance.UpdateCarCount();
			PublicScript.PublicScriptInst.CheckForLevelComplete();
			Destroy(gameObject);
		}
		// The truck branch ends with both bodies at RigidbodyConstraints.None, so neither has any
		// axis frozen.
		if(col.gameObject.tag == "truckOpponenet" && !PublicScript.isLevelComplete)
		{ 
			PublicScript.isGameOver = true;
			isDashed = true;
			iTween.MoveTo(GameController.GameControllerInstance.cams[1],iTween.Hash("x", GameController.GameControllerInstance.CrashTweenEnd.transform.position.x, "y", GameController.GameControllerInstance.CrashTweenEnd.transform.position.y, "z", GameController.GameControllerInstance.CrashTweenEnd.transform.position.z, "time", 9, "delay", 0, "easetype", "easeInBack" ));		
			gameObject.rigidbody.constraints = RigidbodyConstraints.None;
			Instantiate(Resources.Load("carDash"),transform.position,Quaternion.AngleAxis(180, new Vector3(0,0,0)));
			Instantiate(Resources.Load("dust"),transform.position,Quaternion.AngleAxis(180, new Vector3(0,0,0)));
			col.gameObject.layer = 8;
			// The truck gets mass 20 and an explosion of 2 at radius 5 with upwards modifier 25;
			// this car gets mass 1000 and an explosion of 5 at radius 10 with upwards modifier 50,
			// both centred on the truck.
			col.gameObject.rigidbody.mass = 20;
			col.gameObject.rigidbody.AddExplosionForce(2.0f,col.gameObject.transform.position,5.0f,25.0f);
			col.gameObject.GetComponent<Rigidbody>().interpolation = RigidbodyInterpolation.Interpolate;
			col.rigidbody.AddForce(Vector3.back * 5);
			col.gameObject.rigidbody.constraints = RigidbodyConstraints.None;
			// Set through the static opponent field, not through col.
			ObjectMovingOpponent.objMovingOpponentInstance.oppVelocitySpeed = 5;
			gameObject.rigidbody.mass = 1000;
			gameObject.rigidbody.AddExplosionForce(5.0f,col.gameObject.transform.position,10.0f,50.0f);
			gameObject.GetComponent<Rigidbody>().interpolation = RigidbodyInterpolation.Interpolate;
			rigidbody.AddForce(Vector3.back * 5);
			// Update drives this car at 5 until RemoveScript disables ObjectMoving2 on
			// AiCar2-tagged objects.
			velocitySpeed = 5;
			Invoke("RemoveScript",1);
			Invoke("Crash",4.5f);
			CameraShake.shake = 0.5f;
			Invoke("ChangeCam",1);
			// Called without a null test, so cardashSound.instance must be set whenever a truck is
			// hit.
			cardashSound.instance.carDashSoundFun();
		}

		// Neither opponent crashes once the level is complete.
		if((col.gameObject.tag == "carOpponenet" || col.gameObject.tag == "carOpponenetOppos") && !PublicScript.isLevelComplete)
		{
			PublicScript.isGameOver = true;
			isDashed = true;
			iTween.MoveTo(GameController.GameControllerInstance.cams[1],iTween.Hash("x", GameController.GameControllerInstance.CrashTweenEnd.transform.position.x, "y", GameController.GameControllerInstance.CrashTweenEnd.transform.position.y, "z", GameController.GameControllerInstance.CrashTweenEnd.transform.position.z, "time", 9, "delay", 0, "easetype", "easeInBack" ));
			// This branch freezes only Z rotation on this car and leaves the opponent's
			// constraints as they were.
			rigidbody.constraints = RigidbodyConstraints.FreezeRotationZ ;
			Instantiate(Resources.Load("carDash"),transform.position,Quaternion.AngleAxis(180, new Vector3(0,0,0)));
			Instantiate(Resources.Load("dust"),transform.position,Quaternion.AngleAxis(180, new Vector3(0,0,0)));
			col.gameObject.layer = 8;
			// Both bodies get mass 1000 and the same explosion: force 5 at radius 10 with upwards
			// modifier 50, centred on the opponent.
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
			// Plays the dash clip at the MainCamera-tagged object, only when one exists.
			if(GameObject.FindWithTag("MainCamera") != null)
			AudioSource.PlayClipAtPoint(GameController.GameControllerInstance.dash,GameObject.FindWithTag("MainCamera").transform.position);
		}
	}
	void ChangeCam()
	{
		// Sets index 1, the camera the crash tween moves, before SwitchCam runs.
		GameController.GameControllerInstance.camIndex = 1;
		GameController.GameControllerInstance.SwitchCam();
	}
	void RemoveScript()
	{
		// Queried at call time. Every found object must carry the script named for its tag, or
		// GetComponent returns null and the loop throws.
		go = GameObject.FindGameObjectsWithTag("AiCar");
		go2 = GameObject.FindGameObjectsWithTag("AiCar2");
		goOpp = GameObject.FindGameObjectsWithTag("carOpponenet");
		goTruckOpp = GameObject.FindGameObjectsWithTag("truckOpponenet");
		goOppOppos = GameObject.FindGameObjectsWithTag("carOpponenetOppos");
		for(int i =0; i<goOpp.Length; i++)
		{
			goOpp[i].GetComponent<ObjectMovingOpponent>().enabled = false;
			// Opponent cars get a forward push of 5 after their script is disabled.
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
			// Disables ObjectMoving2 on AiCar2-tagged objects, which ends their per-frame velocity
			// writes.
			go2[i].GetComponent<ObjectMoving2>().enabled = false;
		}
	}
}
