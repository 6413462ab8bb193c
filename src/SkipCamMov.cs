/*
 * Lets the player cut short an animated camera move with one click. Start enables Cam1's Animator
 * and resets two static flags. In Update, the first mouse press while
 * GameController.IsCamReachesPosBool is false plays a sound, flips the flags, marks the camera as
 * arrived and asks GameController to show its signal. It then stops the animation and snaps Cam1
 * to a fixed pose chosen by LevelSelection.clickedLevel.
 */
using UnityEngine;

public class SkipCamMov : MonoBehaviour {

    /// <summary>
    /// Static, so every instance and later scenes share them; Start sets them to false and true and
    /// a click flips both, so they are opposite after either.
    /// </summary>
    public static bool IsClickedOnScreen = false;
    public static bool IsNotClickedOnScreen = false;

    /// <summary>
    /// Needs an Animator component: Start and the click branch both fetch it with GetComponent, and
    /// using the null returned when it is absent would throw.
    /// </summary>
    public GameObject Cam1;
    public GameObject Cam2;

    /// <summary>
    /// Played on the skip click at the position of the object tagged MainCamera, which must exist
    /// or the lookup below fails.
    /// </summary>
    public AudioClip HelpPopUp;

	// Use this for initialization
	void Start ()
    {
        // Statics survive scene loads, so each Start clears any earlier skip.
        IsClickedOnScreen = false;
        IsNotClickedOnScreen = true;
            Cam1.gameObject.SetActive(true);
            Cam1.GetComponent<Animator>().enabled = true;       
	}
	
	// Update is called once per frame
	void Update ()
    {
        Debug.Log(IsClickedOnScreen);
        // GetMouseButtonDown is true only on the frame the button goes down, so holding it does
        // not repeat; once IsCamReachesPosBool is true, clicks are ignored.
        if ((Input.GetMouseButtonDown(0)) && (GameController.IsCamReachesPosBool == false))
        {
            AudioSource.PlayClipAtPoint(HelpPopUp, GameObject.FindWithTag("MainCamera").transform.position);
            IsClickedOnScreen = true;
            IsNotClickedOnScreen = false;
            // Set here so later frames fail the check above and the skip runs once, until other
            // code clears the flag.
            GameController.IsCamReachesPosBool = true;
            GameController.GameControllerInstance.DisplaySignal();
            // The Animator is turned off first because, while enabled, it would keep driving the
            // transform and override the pose written below.
            Cam1.GetComponent<Animator>().enabled = false;
            // Separate ifs, but only one level can match; a level outside 1 to 20 keeps whatever
            // pose the animation reached. Eleven levels share this pose.
            if (LevelSelection.clickedLevel == 1)
            {
                Cam1.transform.position = new Vector3(5.246829f, 51.24994f, -31.51982f);
                // Euler angles are in degrees, so 354.2045 is a turn of about -5.8 around y.
                Cam1.transform.eulerAngles = new Vector3(61.10462f, 354.2045f, 356.5656f);
            }
            if (LevelSelection.clickedLevel == 2)
            {
                Cam1.transform.position = new Vector3(5.246829f, 51.24994f, -31.51982f);
                Cam1.transform.eulerAngles = new Vector3(61.10462f, 354.2045f, 356.5656f);
            }
            // Levels 3, 7, 14 and 18 share this higher, nearer position, with angles differing
            // only in the last digits.
            if (LevelSelection.clickedLevel == 3)
            {
                Cam1.transform.position = new Vector3(5.246829f, 66.46994f, -18.27977f);
                Cam1.transform.eulerAngles = new Vector3(61.10463f, 354.2044f, 356.5655f);
            }
            if (LevelSelection.clickedLevel == 4)
            {
                // Levels 4, 9, 12 and 17 use this pose, pitched down 75 degrees at a lower x.
                Cam1.transform.position = new Vector3(-26.88477f, 67.53179f, -10.4152f);
                Cam1.transform.eulerAngles = new Vector3(75f, 0f, 0.6708483f);
            }
            if (LevelSelection.clickedLevel == 5)
            {
                Cam1.transform.position = new Vector3(5.246829f, 51.24994f, -31.51982f);
                Cam1.transform.eulerAngles = new Vector3(61.10462f, 354.2045f, 356.5656f);
            }
            if (LevelSelection.clickedLevel == 6)
            {
                Cam1.transform.position = new Vector3(5.246829f, 51.24994f, -31.51982f);
                Cam1.transform.eulerAngles = new Vector3(61.10462f, 354.2045f, 356.5656f);
            }
            if (LevelSelection.clickedLevel == 7)
            {
                Cam1.transform.position = new Vector3(5.246829f, 66.46994f, -18.27977f);
                Cam1.transform.eulerAngles = new Vector3(61.10462f, 354.2045f, 356.5656f);
            }
            if (LevelSelection.clickedLevel == 8)
            {
                Cam1.transform.position = new Vector3(5.246829f, 51.24994f, -31.51982f);
                Cam1.transform.eulerAngles = new Vector3(61.10462f, 354.2045f, 356.5656f);
            }
            if (LevelSelection.clickedLevel == 9)
            {
                Cam1.transform.position = new Vector3(-26.88477f, 67.53179f, -10.4152f);
                Cam1.transform.eulerAngles = new Vector3(75f, 0f, 0.6708483f);
            }
            if (LevelSelection.clickedLevel == 10)
            {
                // Level 10 alone uses this pose, the highest at y 104.243.
                Cam1.transform.position = new Vector3(78.28183f, 104.243f, -36.48567f);
                Cam1.transform.eulerAngles = new Vector3(72.31017f, 359.3537f, 359.4178f);
            }
            if (LevelSelection.clickedLevel == 11)
            {
                Cam1.transform.position = new Vector3(5.246829f, 51.24994f, -31.51982f);
                Cam1.transform.eulerAngles = new Vector3(61.10462f, 354.2045f, 356.5656f);
            }
            if (LevelSelection.clickedLevel == 12)
            {
                Cam1.transform.position = new Vector3(-26.88477f, 67.53179f, -10.4152f);
                Cam1.transform.eulerAngles = new Vector3(75f, 0f, 0.6708483f);
            }
            if (LevelSelection.clickedLevel == 13)
            {
                Cam1.transform.position = new Vector3(5.246829f, 51.24994f, -31.51982f);
                Cam1.transform.eulerAngles = new Vector3(61.10462f, 354.2045f, 356.5656f);
            }
            if (LevelSelection.clickedLevel == 14)
            {
                Cam1.transform.position = new Vector3(5.246829f, 66.46994f, -18.27977f);
                Cam1.transform.eulerAngles = new Vector3(61.10463f, 354.2044f, 356.5656f);
            }
            if (LevelSelection.clickedLevel == 15)
            {
                Cam1.transform.position = new Vector3(5.246829f, 51.24994f, -31.51982f);
                Cam1.transform.eulerAngles = new Vector3(61.10462f, 354.2045f, 356.5656f);
            }
            if (LevelSelection.clickedLevel == 16)
            {
                Cam1.transform.position = new Vector3(5.246829f, 51.24994f, -31.51982f);
                Cam1.transform.eulerAngles = new Vector3(61.10462f, 354.2045f, 356.5656f);
            }
            if (LevelSelection.clickedLevel == 17)
            {
                Cam1.transform.position = new Vector3(-26.88477f, 67.53179f, -10.4152f);
                Cam1.transform.eulerAngles = new Vector3(75f, 0f, 0.6708483f);
            }
            if (LevelSelection.clickedLevel == 18)
            {
                Cam1.transform.position = new Vector3(5.246829f, 66.46994f, -18.27977f);
                Cam1.transform.eulerAngles = new Vector3(61.10463f, 354.2044f, 356.5656f);
            }
            if (LevelSelection.clickedLevel == 19)
            {
                Cam1.transform.position = new Vector3(5.246829f, 51.24994f, -31.51982f);
                Cam1.transform.eulerAngles = new Vector3(61.10462f, 354.2045f, 356.5656f);
            }
            if (LevelSelection.clickedLevel == 20)
            {
                Cam1.transform.position = new Vector3(5.246829f, 51.24994f, -31.51982f);
                Cam1.transform.eulerAngles = new Vector3(61.10462f, 354.2045f, 356.5656f);
            }
        }
	}
}
