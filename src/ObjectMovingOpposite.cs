/*
 * Moves a player-side car along -z, parks it at its stop marker or behind another car, scores it
 * at the finish, and runs a crash sequence when it hits an opponent car or truck. A crash sets the
 * shared game-over and isDashed flags, throws both bodies apart, and tweens and later switches to
 * camera 1. After one second it disables the vehicles' movement scripts, and after 4.5 seconds it
 * loads LevelFailed. Update keeps re-applying velocitySpeed, so the handlers stop or restart the
 * car by changing that field.
 */
using UnityEngine;
public class ObjectMovingOpposite : MonoBehaviour
{
    float dist;
    public float velocitySpeed;
    public float maxVelocitySpeed;
    /// <summary>
    /// Static, so one crash marks every ObjectMovingOpposite as dashed; each instance's Start
    /// resets it to false for all of them.
    /// </summary>
    public static bool isDashed;
    public bool isReached;
    public bool isReleased;
    public static ObjectMovingOpposite objectMovingInstanceOpposite;
    public GameController Gamecnt;
    /// <summary>
    /// Filled only in RemoveScript with the vehicles found by tag at that moment.
    /// </summary>
    GameObject[] go;
    GameObject[] goOpp;
    GameObject[] goTruckOpp;
    GameObject[] goOppOppos;
    // Use this for initialization
    void Start()
    {

        objectMovingInstanceOpposite = this;
        isReached = false;
        isDashed = false;
        isReleased = false;
    }
    // Update is called once per frame
    void Update()
    {
        // Reassigned every frame, so a speed of zero holds the car still and collision forces act
        // only until the next Update while this component is enabled.
        rigidbody.velocity = Vector3.back * velocitySpeed;
    }
    void OnTriggerEnter(Collider col) {
        // Both branches set the same state; level 4 only adds a log line.
        if (LevelSelection.clickedLevel == 4)
        {
            // Reaching target2 before any crash parks the car: isReached is set and FreezeAll
            // locks position and rotation.
            if (col.gameObject.tag == "target2" && !isDashed)
            {
                Debug.Log("the player is the 4th level");
                isReached = true;
                velocitySpeed = 0f;
                gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
            }
            else
            {
                velocitySpeed = maxVelocitySpeed;
            }
        }
        else
        {

            if (col.gameObject.tag == "target2" && !isDashed)
            {

                isReached = true;
                velocitySpeed = 0f;
                gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
            }
            else
            {
                velocitySpeed = maxVelocitySpeed;
            }
        }
    }
    void Crash()
    {
        Application.LoadLevel("LevelFailed");
    }
    /// <summary>
    /// The checks are separate ifs, not else-ifs, so one contact can run several of them.
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
        // Hitting another AiCarOpposite stops and freezes this car, unless a crash has happened or
        // isReleased is set.
        if (col.gameObject.tag == "AiCarOpposite" && !isDashed && !isReleased)
        {
            velocitySpeed = 0f;
            gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
        }
        // && binds tighter than ||, so this reads AiCarOpposite || (AiCar && isDashed): every
        // AiCarOpposite contact gets the push, but an AiCar contact gets it only after a crash.
        if (col.gameObject.tag == "AiCarOpposite" || col.gameObject.tag == "AiCar" && isDashed)
        {
            rigidbody.AddForce(Vector3.back * 3);
        }
        if (col.gameObject.tag == "target" && isDashed)
        {
            gameObject.rigidbody.constraints = RigidbodyConstraints.None;
        }
        // Skipped once the game is over, so cars reaching the finish after a crash score nothing.
        // Unity defers Destroy to the end of the frame, so the level-complete check still runs.
        if (col.gameObject.tag == "finishTarget" && !PublicScript.isGameOver)
        {
            GameController.carCount++;
            PublicScript.score += 10;
            PublicScript.levelScore += 10;
            GameController.totalCarsOnStageOpposite--;
            GameController.GameControllerInstance.UpdateCarCount();
            Destroy(gameObject);
            PublicScript.PublicScriptInst.CheckForLevelComplete();
        }
        if (col.gameObject.tag == "truckOpponenet" && !PublicScript.isLevelComplete)
        {
            PublicScript.isGameOver = true;

            isDashed = true;
            // Moves cams[1] to CrashTweenEnd over 9 seconds; ChangeCam selects that same camera
            // index one second later.
            iTween.MoveTo(GameController.GameControllerInstance.cams[1], iTween.Hash("x", GameController.GameControllerInstance.CrashTweenEnd.transform.position.x, "y", GameController.GameControllerInstance.CrashTweenEnd.transform.position.y, "z", GameController.GameControllerInstance.CrashTweenEnd.transform.position.z, "time", 9, "delay", 0, "easetype", "easeInBack"));
            gameObject.rigidbody.constraints = RigidbodyConstraints.None;
            Instantiate(Resources.Load("carDash"), transform.position, Quaternion.AngleAxis(180, new Vector3(0, 0, 0)));
            Instantiate(Resources.Load("dust"), transform.position, Quaternion.AngleAxis(180, new Vector3(0, 0, 0)));
          
         
            col.gameObject.layer = 8;
            // The truck gets mass 20000 and a smaller blast (force 2, radius 5, upward 25) than a
            // car gets below (mass 1000, force 5, radius 10, upward 50).
            col.gameObject.rigidbody.mass = 20000;
            col.gameObject.rigidbody.AddExplosionForce(2, col.gameObject.transform.position, 5, 25);
            col.gameObject.GetComponent<Rigidbody>().interpolation = RigidbodyInterpolation.Interpolate;
            col.rigidbody.AddForce(Vector3.back * 5);
            col.gameObject.rigidbody.constraints = RigidbodyConstraints.None;
            // Slows only the opponent car that last ran Start, reached through the static
            // instance.
            ObjectMovingOpponent.objMovingOpponentInstance.oppVelocitySpeed = 5f;
            gameObject.rigidbody.mass = 1000;

            gameObject.rigidbody.AddExplosionForce(5, col.gameObject.transform.position, 10, 50);
            gameObject.GetComponent<Rigidbody>().interpolation = RigidbodyInterpolation.Interpolate;

            rigidbody.AddForce(Vector3.back * 5);
            // Keeps this car drifting along -z at 5 while Update still runs.
            velocitySpeed = 5f;
            // RemoveScript and ChangeCam both fire after 1 s; Crash loads LevelFailed after 4.5 s,
            // once the crash has had time to play out.
            Invoke("RemoveScript", 1.0F);
            Invoke("Crash", 4.5F);

            CameraShake.shake = 0.5f;
            Invoke("ChangeCam", 1.0F);
            if (GameObject.FindWithTag("MainCamera") != null)
            {
                AudioSource.PlayClipAtPoint(GameController.GameControllerInstance.dash, GameObject.FindWithTag("MainCamera").transform.position);
            }
        }
        if ((col.gameObject.tag == "carOpponenet" || col.gameObject.tag == "carOpponenetOppos") && !PublicScript.isLevelComplete)
        {
            PublicScript.isGameOver = true;

            isDashed = true;
            iTween.MoveTo(GameController.GameControllerInstance.cams[1], iTween.Hash("x", GameController.GameControllerInstance.CrashTweenEnd.transform.position.x, "y", GameController.GameControllerInstance.CrashTweenEnd.transform.position.y, "z", GameController.GameControllerInstance.CrashTweenEnd.transform.position.z, "time", 9, "delay", 0, "easetype", "easeInBack"));
            gameObject.rigidbody.constraints = RigidbodyConstraints.None;
            Instantiate(Resources.Load("carDash"), transform.position, Quaternion.AngleAxis(180, new Vector3(0, 0, 0)));
            Instantiate(Resources.Load("dust"), transform.position, Quaternion.AngleAxis(180, new Vector3(0, 0, 0)));
         
            
            col.gameObject.layer = 8;
            col.gameObject.rigidbody.mass = 1000;
            col.gameObject.rigidbody.AddExplosionForce(5, col.gameObject.transform.position, 10, 50);
            col.gameObject.GetComponent<Rigidbody>().interpolation = RigidbodyInterpolation.Interpolate;
            col.rigidbody.AddForce(Vector3.back * 5);
            col.gameObject.rigidbody.constraints = RigidbodyConstraints.None;
            ObjectMovingOpponent.objMovingOpponentInstance.oppVelocitySpeed = 5f;
            gameObject.rigidbody.mass = 1000;
            gameObject.rigidbody.AddExplosionForce(5, col.gameObject.transform.position, 10, 50);
            gameObject.GetComponent<Rigidbody>().interpolation = RigidbodyInterpolation.Interpolate;

            rigidbody.AddForce(Vector3.back * 5);
            velocitySpeed = 5f;
            Invoke("RemoveScript", 1.0F);
            Invoke("Crash", 4.5F);

            CameraShake.shake = 0.5f;
            Invoke("ChangeCam", 1.0F);
            if (GameObject.FindWithTag("MainCamera") != null)
            {
                AudioSource.PlayClipAtPoint(GameController.GameControllerInstance.dash, GameObject.FindWithTag("MainCamera").transform.position);
            }
        }

    }
    /// <summary>
    /// Selects camera index 1, the one tweened during the crash, then calls SwitchCam.
    /// </summary>
    void ChangeCam()
    {
        GameController.GameControllerInstance.camIndex = 1;
        GameController.GameControllerInstance.SwitchCam();
    }
    /// <summary>
    /// Disables the movement script on every tagged vehicle, so its Update stops overwriting
    /// velocity and the crash forces move it freely; opponent cars also get a small push along +z.
    /// </summary>
    void RemoveScript()
    {

        go = GameObject.FindGameObjectsWithTag("AiCarOpposite");

        goOpp = GameObject.FindGameObjectsWithTag("carOpponenet");
        goTruckOpp = GameObject.FindGameObjectsWithTag("truckOpponenet");
        goOppOppos = GameObject.FindGameObjectsWithTag("carOpponenetOppos");
        for (int i = 0; i < goOpp.Length; i++)
        {

           
            goOpp[i].GetComponent<ObjectMovingOpponent>().enabled = false;
            goOpp[i].rigidbody.AddForce(Vector3.forward * 5);


        }
        for (int i = 0; i < go.Length; i++)
        {
            go[i].GetComponent<ObjectMovingOpposite>().enabled = false;



        }
        for (int i = 0; i < goTruckOpp.Length; i++)
        {
            goTruckOpp[i].GetComponent<ObjectMovingOpponent>().enabled = false;
        }
        for (int i = 0; i < goOppOppos.Length; i++)
        {
            goOppOppos[i].GetComponent<ObjectMovingOpponentOppos>().enabled = false;
        }

    }
   
}
