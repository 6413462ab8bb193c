using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine and the game keep their state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a clean engine with the example's scenes and prefabs, its printed lines caught.</summary>
public abstract class GameTest
{
	protected readonly List<string> printed = new List<string>();

	protected GameTest()
	{
		Scenes.Register();
		Runner.Reset();
		Runner.Output = printed.Add;
	}

	/// <summary>Loads level n as the pickers leave it; its scripts start on the first frame.</summary>
	protected static GameController Level(int n)
	{
		LevelSelection.clickedLevel = n;
		Runner.Load("level" + n);
		return GameObject.Find("GameController").GetComponent<GameController>();
	}

	protected static void Until(Func<bool> done, float seconds)
	{
		for (int frame = 0; !done(); frame++)
		{
			Assert.True(frame < seconds / Runner.FrameTime, "still waiting after " + seconds + " s");
			Runner.Step();
		}
	}

	protected static void WaitUntil(float time)
	{
		Until(() => Time.time >= time - 0.001f, 120);
	}

	/// <summary>The level stays loaded until just before the time, and LevelFailed is loaded just after it.</summary>
	protected static void FailsAt(float time)
	{
		WaitUntil(time - 0.1f);
		Assert.Equal("level1", Application.loadedLevelName);
		WaitUntil(time + 0.1f);
		Assert.Equal("LevelFailed", Application.loadedLevelName);
	}
}
