// Replacement for the Input.Touches gesture package (Gesture, Tap): outside code that can't be had
// here. Only the multi-tap event that the game listens to; the engine stand-in's runner raises it
// for each typed tap.
using UnityEngine;

public class Tap
{
	public Vector2 pos;
}

public delegate void MultiTapHandler(Tap tap);

public static class Gesture
{
	public static event MultiTapHandler onMultiTapE;

	public static void MultiTap(Tap tap)
	{
		if (onMultiTapE != null)
			onMultiTapE(tap);
	}
}
