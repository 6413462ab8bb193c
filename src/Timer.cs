/*
 * Shows elapsed time as minutes : seconds, updating once a second from start into shared static
 * counters.
 */
using UnityEngine;

public class Timer : MonoBehaviour {
	public GUIText timer;
	public static int seconds=0;
	public static int minutes=0;

	// Use this for initialization
	void Start () {
		timer.fontSize = Screen.width / 40;
		seconds=minutes=0;
		InvokeRepeating("UpdateTimer",1.0f,1.0f);
	}
	
	void UpdateTimer () {
	
		if(seconds<=9)
		{
			timer.text=minutes.ToString()+" : 0"+seconds.ToString();
		}
		else
		{
			timer.text=minutes.ToString()+" : "+seconds.ToString();
		}

		if(seconds==59)
		{
			// The increment below turns -1 into 0, so 59 rolls over to the next minute.
			seconds=-1;
			minutes++;
		}
		seconds++;
	}
}
