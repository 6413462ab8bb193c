/*
 * Drives the game's scenes through the runner and checks rules that live in shared static fields
 * and PlayerPrefs: when a level completes, the per-level traffic-jam limits, which spawners each
 * level adds, how spawn indices reset, cross traffic after completion, unlocking and score saving,
 * and upgrade picks. Each test sets statics or prefs, loads a scene or sends a message by name to
 * a found object, then asserts on statics, tags or active objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on, a case for each branch.</summary>
public class RuleTests : GameTest
{
	[Fact]
	public void LevelCompletesOnItsOwnCountAndNeverAfterGameOver()
	{
		Level(1);
		// Level 2 completes on santaCarCount reaching 10 whatever carCount is, level 1 on carCount
		// reaching 10, and game over blocks completion even when the count is met.
		var cases = new[]
		{
			(level: 2, cars: 0, santaCars: 10, over: false, complete: true),
			(level: 2, cars: 10, santaCars: 9, over: false, complete: false),
			(level: 1, cars: 10, santaCars: 0, over: false, complete: true),
			(level: 1, cars: 9, santaCars: 10, over: false, complete: false),
			(level: 1, cars: 10, santaCars: 0, over: true, complete: false),
		};
		foreach (var c in cases)
		{
			LevelSelection.clickedLevel = c.level;
			GameController.carCount = c.cars;
			GameController.santaCarCount = c.santaCars;
			PublicScript.isGameOver = c.over;
			// Reset in each case so a true left by an earlier case cannot pass the assertion.
			PublicScript.isLevelComplete = false;
			PublicScript.PublicScriptInst.CheckForLevelComplete();
			Assert.Equal(c.complete, PublicScript.isLevelComplete);
		}
	}

	/// <summary>
	/// Indices into lanes, one per lane counter.
	/// </summary>
	const int Lane1 = 0, Lane3 = 1, Lane5 = 2, Opposite = 3;

	/// <summary>
	/// Each setter writes one of GameController's static lane counters, so a case can pick its
	/// watched and ignored lanes by index.
	/// </summary>
	static readonly Action<int>[] lanes =
	{
		n => GameController.totalCarsOnStage = n,
		n => GameController.totalCarsOnStage3 = n,
		n => GameController.totalCarsOnStage5 = n,
		n => GameController.totalCarsOnStageOpposite = n,
	};

	[Fact]
	public void EachLevelGroupJamsAtItsLimitOnTheLanesItWatches()
	{
		// For example, level 6 stays clear at 13 cars on lane 5 and jams at 14, while lane
		// Opposite is not counted for it.
		var cases = new[]
		{
			(level: 6, limit: 14, watched: Lane5, ignored: Opposite),
			(level: 8, limit: 26, watched: Lane3, ignored: Opposite),
			(level: 9, limit: 34, watched: Lane1, ignored: Opposite),
			(level: 4, limit: 12, watched: Opposite, ignored: Lane3),
			(level: 13, limit: 34, watched: Opposite, ignored: Lane5),
			(level: 1, limit: 10, watched: Lane1, ignored: Lane3),
		};
		foreach (var c in cases)
		{
			Level(c.level);
			Runner.Step();
			GameObject controller = GameObject.Find("GameController");
			// All four counters are zeroed first so values from the previous case's level cannot
			// trigger a jam.
			foreach (Action<int> lane in lanes)
				lane(0);
			// A thousand cars on the ignored lane must not end the game, or the next false
			// assertion fails.
			lanes[c.ignored](1000);
			controller.SendMessage("CheckForTrafficJam");
			// One below the limit keeps the game on; setting the limit itself then ends it.
			lanes[c.watched](c.limit - 1);
			controller.SendMessage("CheckForTrafficJam");
			Assert.False(PublicScript.isGameOver, "level " + c.level);
			lanes[c.watched](c.limit);
			controller.SendMessage("CheckForTrafficJam");
			Assert.True(PublicScript.isGameOver, "level " + c.level);
		}
	}

	[Fact]
	public void SpawnAddsTheLevelsLanesAndATruckAtIndexOneOrThree()
	{
		// Only these levels add an opposite-lane spawner, and only level 10 adds an AiCar2 one.
		int[] oppositeLevels = { 3, 4, 7, 9, 12, 14, 17, 18 };
		for (int level = 1; level <= 20; level++)
		{
			Level(level);
			Runner.Step();
			Assert.Single(GameObject.FindGameObjectsWithTag("AiCar"));
			Assert.Equal(oppositeLevels.Contains(level) ? 1 : 0, GameObject.FindGameObjectsWithTag("AiCarOpposite").Length);
			Assert.Equal(level == 10 ? 1 : 0, GameObject.FindGameObjectsWithTag("AiCar2").Length);
		}
		GameObject controller = GameObject.Find("GameController");
		foreach (int index in new[] { 1, 2, 3 })
		{
			// Counts are taken before each spawn, so each send must add exactly one object of one
			// kind.
			int trucks = GameObject.FindGameObjectsWithTag("truckOpponenet").Length, cars = GameObject.FindGameObjectsWithTag("carOpponenet").Length;
			GameController.carPos = index;
			controller.SendMessage("SpawnCar");
			// carPos 2 spawns a car; 1 and 3 spawn a truck.
			Assert.Equal(index == 2 ? trucks : trucks + 1, GameObject.FindGameObjectsWithTag("truckOpponenet").Length);
			Assert.Equal(index == 2 ? cars + 1 : cars, GameObject.FindGameObjectsWithTag("carOpponenet").Length);
		}
	}

	[Fact]
	public void SpawnIndicesLeftPastTheSpawnPointsStartOverWithTheScene()
	{
		// Indices left past the spawn points, 3 in the menu and 4 in a level, must start over with
		// the scene: nothing printed as an error and the opposite spawner still made.
		DumyCarsMenu.carPos = 3;
		Runner.Load("menu");
		Runner.Step();
		GameController.carPos = GameController.carPosOpposite = GameController.carOpponentPos = 4;
		Level(12);
		Runner.Step();
		Assert.DoesNotContain(printed, line => line.StartsWith("error:"));
		Assert.Single(GameObject.FindGameObjectsWithTag("AiCarOpposite"));
	}

	[Fact]
	public void CrossTrafficMetAfterTheLevelIsCompleteFailsNothing()
	{
		foreach (var c in new[] { (level: 1, signal: 300, time: 33f), (level: 10, signal: 500, time: 31.1f) })
		{
			Level(c.level);
			// Waits the case's time, marks the level complete, then taps the signal at that x and
			// y 300.
			Runner.Wait(c.time);
			PublicScript.isLevelComplete = true;
			Runner.Tap(c.signal, 300);
			Runner.Wait(5);
			Assert.False(PublicScript.isGameOver, "level " + c.level);
			// The level's own scene is still loaded, so meeting cross traffic loaded nothing else.
			Assert.Equal("level" + c.level, Application.loadedLevelName);
		}
	}

	[Fact]
	public void ReplayingAnEarlierLevelUnlocksNothing()
	{
		// With three levels unlocked, finishing level 1 keeps the count at 3 while the score of
		// 100 is saved as TotalScore.
		PlayerPrefs.SetInt("unlockLevels", 3);
		LevelSelection.clickedLevel = 1;
		PublicScript.score = 100;
		Runner.Load("LevelComplete");
		Runner.Step();
		Assert.Equal(3, PlayerPrefs.GetInt("unlockLevels"));
		Assert.Equal(100, PlayerPrefs.GetInt("TotalScore"));
	}

	[Fact]
	public void FirstStartUnlocksLevelOneAndUnlockedLevelsLoseTheirLocks()
	{
		Runner.Load("menu");
		Runner.Step();
		// lvlsL holds lock overlays; an enabled one marks a level as locked.
		GUITexture[] locks = GameObject.Find("LevelSelection").GetComponent<LevelSelection>().lvlsL;
		Assert.Equal(1, PlayerPrefs.GetInt("unlockLevels"));
		Assert.Equal(new[] { false, true }, locks.Take(2).Select(overlay => overlay.enabled));
		PlayerPrefs.SetInt("unlockLevels", 3);
		Runner.Load("menu");
		Runner.Step();
		locks = GameObject.Find("LevelSelection").GetComponent<LevelSelection>().lvlsL;
		Assert.Equal(new[] { false, false, false, true }, locks.Take(4).Select(overlay => overlay.enabled));
	}

	[Fact]
	public void UpgradeDisplaysOfferMoreCarsAsLevelsUnlock()
	{
		// A null for the truck display at two unlocked levels means its start left every car as it
		// was.
		Assert.Equal(new[] { 0, 1 }, Shown("carUpgrade", 1));
		Assert.Equal(new[] { 0, 1, 2 }, Shown("carUpgrade", 2));
		Assert.Equal(new[] { 0, 1, 2, 3 }, Shown("carUpgrade", 6));
		Assert.Equal(new[] { 0, 1 }, Shown("truckUpgrade", 1));
		Assert.Null(Shown("truckUpgrade", 2));
		Assert.Equal(new[] { 0, 1, 2 }, Shown("truckUpgrade", 4));
		Assert.Equal(new[] { 0, 1, 2, 3 }, Shown("truckUpgrade", 8));
	}

	/// <summary>Which of its cars the display picks over many starts; null when a start leaves them all as they were.</summary>
	static int[] Shown(string display, int unlockedLevels)
	{
		PlayerPrefs.SetInt("unlockLevels", unlockedLevels);
		LevelSelection.clickedLevel = 0;
		Runner.Load("LevelComplete");
		GameObject upgrade = GameObject.Find(display);
		GameObject[] cars = display == "carUpgrade" ? upgrade.GetComponent<RandomUpgradeCar1>().cars : upgrade.GetComponent<RandomUpgradeCar2>().cars;
		SortedSet<int> shown = new SortedSet<int>();
		// Forty starts sample the random pick; each must leave exactly one car active, or
		// Assert.Single fails.
		for (int start = 0; start < 40; start++)
		{
			upgrade.SendMessage("Start");
			int[] active = Enumerable.Range(0, cars.Length).Where(i => cars[i].activeInHierarchy).ToArray();
			if (active.Length == cars.Length)
				return null;
			shown.Add(Assert.Single(active));
		}
		return shown.ToArray();
	}
}
