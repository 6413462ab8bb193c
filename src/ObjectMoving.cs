/*
 * Drives a car along world +z at a speed it rewrites every frame. The car stops at its first
 * "target" trigger or behind an "AiCar" it touches, and it scores when it reaches "finishTarget".
 * A hit on a truck or car opponent sets game over, throws both bodies with mass changes and
 * forces, and spawns effect prefabs. It then schedules follow-ups by name: RemoveScript and
 * ChangeCam after 1 second, and Crash after 4.5 seconds. State is shared through statics: isDashed
 * covers every ObjectMoving, and the game flags and counters live on PublicScript and
 * GameController.
 */
using UnityEngine;

public class ObjectMoving : MonoBehaviour {  
	/// <summary>
	/// Speed along world +z that Update writes into the rigidbody every frame; 0 holds the car
	/// still, and most trigger entries reset it to maxVelocitySpeed.
	/// </summary>
	public float velocitySpeed;
	public float maxVelocitySpeed;
	/// <summary>
	/// Static, so one crash marks every ObjectMoving as dashed at once; each instance's Start sets
	/// it back to false, so a car starting later clears it for all of them.
	/// </summary>
	public static bool isDashed;
	float dist;
	/// <summary>
	/// isReached is set when a target stops the car and blocks any later target stop; isReleased is
	/// only read here, to skip the stop behind an AiCar.
	/// </summary>
	public bool isReached, isReleased;
	/// <summary>
	/// Overwritten by every instance's Start, so it holds the last car that started.
	/// </summary>
	public static ObjectMoving objectMovingInstance;
	/// <summary>
	/// Filled by RemoveScript when it is called, so these arrays hold only the objects present at
	/// that moment.
	/// </summary>
	GameObject[] go;
	GameObject[] goOpp;
	GameObject[] goTruckOpp;
	GameObject[] goOppOppos;

	void Start () {
		objectMovingInstance = this;
		isReached = false;
		isDashed = false;
		isReleased = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Velocity is assigned, not added, so x and y velocity are zeroed each frame; for example,
		// velocitySpeed 2 gives (0, 0, 2) whatever physics did before.
		rigidbody.velocity = Vector3.forward * velocitySpeed;
	}
	/// <summary>
	/// Only a first, undashed "target" entry stops the car, by zeroing its speed and freezing
	/// position and all rotation; every other trigger entry restores maxVelocitySpeed.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		// This block is chained to the level 2 check and the final else, so only one of them runs.
		if(LevelSelection.clickedLevel == 5 || LevelSelection.clickedLevel == 7 || LevelSelection.clickedLevel == 8 || LevelSelection.clickedLevel == 9 || LevelSelection.clickedLevel == 10){
			// isReached makes the stop happen once: a second target entry falls to the else and
			// restores full speed, but the freeze constraints set here remain until a collision
			// block replaces them.
			if(col.gameObject.tag == "target" &&!isDashed && !isReached)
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
			if(col.gameObject.tag == "target" && !isDashed && !isReached)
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
		else{
			if(col.gameObject.tag == "target" && !isDashed && !isReached)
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
		// A queue stop does not set isReached, so a later trigger entry can restore speed.
		if(col.gameObject.tag == "AiCar" && !isDashed && !isReleased)
		{
			velocitySpeed = 0;
			gameObject.rigidbody.constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
		}
		// && binds tighter than ||, so any AiCar contact pushes the car back whether or not it is
		// dashed, while AiCarOpposite pushes it only when isDashed is true.
		if(col.gameObject.tag == "AiCar" || col.gameObject.tag == "AiCarOpposite" && isDashed)
		{
			rigidbody.AddForce(Vector3.back * 3);
		}
		if(col.gameObject.tag == "target" && isDashed)
		{
			// Replaces every constraint with a Z-rotation freeze only, which frees position for a
			// dashed car.
			rigidbody.constraints = RigidbodyConstraints.FreezeRotationZ;
		}
		// The isGameOver guard stops a car from scoring after a crash; for example, score 40
		// becomes 50 and totalCarsOnStage 3 becomes 2.
		if(col.gameObject.tag == "finishTarget" && !PublicScript.isGameOver)
		{
			GameController.carCount++;
			PublicScript.score += 10;
			PublicScript.levelScore +=10;
			GameController.totalCarsOnStage--;
			GameController.GameControllerInstance.UpdateCarCount();
			// Destroy takes effect at the end of the frame, so the level-complete check on the
			// next line still runs.
			Destroy(gameObject);
			PublicScript.PublicScriptInst.CheckForLevelComplete();
		}
		if(col.gameObject.tag == "truckOpponenet" && !PublicScript.isLevelComplete)
		{ 
			PublicScript.isGameOver = true;
			isDashed = true;
			// Tweens cams[1] toward CrashTweenEnd over 9 s with easeInBack; ChangeCam makes index
			// 1 the active camera 1 s later.
			iTween.MoveTo(GameController.GameControllerInstance.cams[1],iTween.Hash("x", GameController.GameControllerInstance.CrashTweenEnd.transform.position.x, "y", GameController.GameControllerInstance.CrashTweenEnd.transform.position.y, "z", GameController.GameControllerInstance.CrashTweenEnd.transform.position.z, "time", 9, "delay", 0, "easetype", "easeInBack" ));		
			// This None is replaced by the rotation freezes below, which leaves only position
			// free.
			gameObject.rigidbody.constraints = RigidbodyConstraints.None;
			Instantiate(Resources.Load("carDash"),transform.position,Quaternion.AngleAxis(180, new Vector3(0,0,0)));
			Instantiate(Resources.Load("dust"),transform.position,Quaternion.AngleAxis(180, new Vector3(0,0,0)));
			// Plays only when a cardashSound instance exists.
			if(cardashSound.instance)
			cardashSound.instance.carDashSoundFun();
			col.gameObject.layer = 8;
			// Both bodies get mass 30000; the truck's explosion is centred on its own position
			// with force 5, radius 5 and upwards modifier 25.
			col.gameObject.rigidbody.mass = 30000;
			col.gameObject.rigidbody.AddExplosionForce(5.0f,col.gameObject.transform.position,5.0f,25.0f);
			col.gameObject.GetComponent<Rigidbody>().interpolation = RigidbodyInterpolation.Interpolate;
			col.rigidbody.AddForce(Vector3.back * 5);
			// The Y and Z freezes are added to X, so each body keeps all three rotations frozen.
			col.rigidbody.constraints = RigidbodyConstraints.FreezeRotationX;
			rigidbody.constraints = RigidbodyConstraints.FreezeRotationX;
			col.rigidbody.constraints |= RigidbodyConstraints.FreezeRotationY;
			rigidbody.constraints |= RigidbodyConstraints.FreezeRotationY;
			col.rigidbody.constraints |= RigidbodyConstraints.FreezeRotationZ;
			rigidbody.constraints |= RigidbodyConstraints.FreezeRotationZ;
			// Sets the speed on the opponent held by the static field, which this code does not
			// link to col; a truck hit sets 1 and a car hit sets 5.
			ObjectMovingOpponent.objMovingOpponentInstance.oppVelocitySpeed = 1;
			gameObject.rigidbody.mass = 30000;
			gameObject.rigidbody.AddExplosionForce(5.0f,col.gameObject.transform.position,10.0f,50.0f);
			gameObject.GetComponent<Rigidbody>().interpolation = RigidbodyInterpolation.Interpolate;
			rigidbody.AddForce(Vector3.back * 5);
			// Update keeps pushing this car forward at 2 until RemoveScript disables ObjectMoving
			// on AiCar-tagged objects one second later.
			velocitySpeed = 2;
			Invoke("RemoveScript",1);
			Invoke("Crash",4.5f);
			CameraShake.shake = 0.5f;
			Invoke("ChangeCam",1);
		}

		// Either opponent is ignored once the level is complete, as the truck is above.
		if((col.gameObject.tag == "carOpponenet" || col.gameObject.tag == "carOpponenetOppos") && !PublicScript.isLevelComplete)
		{
			PublicScript.isGameOver = true;
			isDashed = true;
			iTween.MoveTo(GameController.GameControllerInstance.cams[1],iTween.Hash("x", GameController.GameControllerInstance.CrashTweenEnd.transform.position.x, "y", GameController.GameControllerInstance.CrashTweenEnd.transform.position.y, "z", GameController.GameControllerInstance.CrashTweenEnd.transform.position.z, "time", 9, "delay", 0, "easetype", "easeInBack" ));
			// This Z-only freeze is overwritten by the X, Y and Z sequence below, which ends with
			// all rotations frozen on both bodies.
			rigidbody.constraints = RigidbodyConstraints.FreezeRotationZ;
			Instantiate(Resources.Load("carDash"),transform.position,Quaternion.AngleAxis(180, new Vector3(0,0,0)));
			Instantiate(Resources.Load("dust"),transform.position,Quaternion.AngleAxis(180, new Vector3(0,0,0)));
			col.gameObject.layer = 8;
			col.gameObject.rigidbody.mass = 30000;
			// The opponent gets force 5 at its own position with radius 10 and upwards modifier
			// 50; in this branch this car gets no explosion force.
			col.gameObject.rigidbody.AddExplosionForce(5.0f,col.gameObject.transform.position,10.0f,50.0f);
			col.gameObject.GetComponent<Rigidbody>().interpolation = RigidbodyInterpolation.Interpolate;
			col.rigidbody.AddForce(Vector3.back * 5);
			col.rigidbody.constraints = RigidbodyConstraints.FreezeRotationX;
			rigidbody.constraints = RigidbodyConstraints.FreezeRotationX;
			col.rigidbody.constraints |= RigidbodyConstraints.FreezeRotationY;
			rigidbody.constraints |= RigidbodyConstraints.FreezeRotationY;
			col.rigidbody.constraints |= RigidbodyConstraints.FreezeRotationZ;
			rigidbody.constraints |= RigidbodyConstraints.FreezeRotationZ;
			ObjectMovingOpponent.objMovingOpponentInstance.oppVelocitySpeed = 5;
			gameObject.rigidbody.mass = 30000;
			gameObject.GetComponent<Rigidbody>().interpolation = RigidbodyInterpolation.Interpolate;
			rigidbody.AddForce(Vector3.back * 5);
			velocitySpeed = 2;
			Invoke("RemoveScript",1);
			Invoke("Crash",4.5f);
			CameraShake.shake = 0.5f;
			Invoke("ChangeCam",1);

			// FindWithTag runs twice; the clip plays only when a MainCamera-tagged object exists,
			// and it plays at that object's position.
			if(GameObject.FindWithTag("MainCamera") != null)
			AudioSource.PlayClipAtPoint(GameController.GameControllerInstance.dash,GameObject.FindWithTag("MainCamera").transform.position);
		}
	}
	void ChangeCam()
	{
		// camIndex is set before SwitchCam runs, and index 1 is the same camera that the crash
		// tween moves.
		GameController.GameControllerInstance.camIndex = 1;
		GameController.GameControllerInstance.SwitchCam();
	}
	void RemoveScript()
	{
		// Tags are queried at call time. Each object found must carry the named script, or
		// GetComponent returns null and the loop throws; a tag with no objects skips its loop.
		go = GameObject.FindGameObjectsWithTag("AiCar");
		goOpp = GameObject.FindGameObjectsWithTag("carOpponenet");
		goTruckOpp = GameObject.FindGameObjectsWithTag("truckOpponenet");
		goOppOppos = GameObject.FindGameObjectsWithTag("carOpponenetOppos");
		for(int i =0; i<goOpp.Length; i++)
		{
			goOpp[i].GetComponent<ObjectMovingOpponent>().enabled = false;
			// After its script is off, each opponent car gets a forward AddForce of 5.
			goOpp[i].rigidbody.AddForce(Vector3.forward * 5);
		}

		for(int i =0; i<go.Length; i++)
		{
			// Disabling ObjectMoving stops its Update, so velocity is no longer rewritten on those
			// cars.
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
	}
}
