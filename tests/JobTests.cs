/*
 * Each test drives scenes through Runner: it loads a scene, taps screen points and steps frames,
 * then asserts on the loaded scene name, object state, static fields and the lines caught in
 * printed. The GameTest constructor gives every test fresh scenes, a reset runner and an empty
 * printed list. Timing goes through WaitUntil, which steps until Time.time is within 0.001 s of a
 * target, and Until, which fails once its budget of seconds divided by Runner.FrameTime frames is
 * used up. Some tests set statics or PlayerPrefs first, so the scene starts from known values.
 */
using System.Linq;
using System.Reflection;
using NativeAlert;
using UnityEngine;
using Xunit;

/// <summary>One test a job, driven as the example drives it: taps at the README's points, time in frames.</summary>
public class JobTests : GameTest
{
	[Fact]
	public void MenuPlayThenAnUnlockedLevelLoadsThatLevel()
	{
		Runner.Load("menu");
		Runner.Tap(80, 336);
		Assert.Equal("menu", Application.loadedLevelName);
		Runner.Tap(400, 408);
		Runner.Tap(144, 336);
		Assert.Equal("menu", Application.loadedLevelName);
		// This is the same point as the first tap, which left the menu in place; after the two
		// taps in between, it loads level1.
		Runner.Tap(80, 336);
		Assert.Contains("scene: DumyScene", printed);
		Assert.Equal("level1", Application.loadedLevelName);
		Assert.Equal(1, LevelSelection.clickedLevel);
	}

	[Fact]
	public void ReleasedCarsScoreUntilTheLevelIsComplete()
	{
		GameController game = Level(1);
		// Checks at 16.9 s and 17.1 s put the red signal's appearance within 0.1 s of 17 s.
		WaitUntil(16.9f);
		Assert.False(game.RedSignal.activeInHierarchy);
		WaitUntil(17.1f);
		Assert.True(game.RedSignal.activeInHierarchy);
		WaitUntil(17.9f);
		Assert.False(GameController.IsCamReachesPosBool);
		Assert.Single(GameObject.FindGameObjectsWithTag("AiCar"));
		WaitUntil(35);
		GameObject[] held = GameObject.FindGameObjectsWithTag("AiCar");
		// By 35 s, four held cars must be standing still, with a velocitySpeed of exactly 0.
		Assert.Equal(4, held.Count(car => car.GetComponent<ObjectMoving>().velocitySpeed == 0));
		Runner.Tap(300, 300);
		Assert.True(game.GreenSignal.activeInHierarchy);
		Until(() => GameController.carCount == 1, 6);
		Assert.Equal("1/10", game.carPassedText.text);
		// One car gives the text 1/10 and a score of 10, which matches the final 100 for 10 cars.
		Assert.Equal("10", game.levelScore.text);
		// A destroyed Unity object compares as false, so !car waits until every car in held has
		// left.
		Until(() => held.All(car => !car), 15);
		Assert.Equal(held.Length, GameController.carCount);
		Until(() => Application.loadedLevelName == "LevelComplete", 60);
		Assert.Equal(100, PublicScript.score);
		Assert.Equal(10, GameController.carCount);
	}

	[Fact]
	public void ATapDuringTheIntroSetsTheCameraPoseAndShowsTheSignals()
	{
		GameController game = Level(1);
		WaitUntil(2);
		Runner.Tap(750, 450);
		Transform camera = game.cams[0].transform;
		// The precision argument rounds both values to that many decimal places, so these checks
		// allow small float drift in the camera pose.
		Assert.Equal(51.24994f, camera.position.y, 3);
		Assert.Equal(-31.51982f, camera.position.z, 3);
		Assert.Equal(61.10462f, camera.eulerAngles.x, 2);
		Assert.False(game.cams[0].GetComponent<Animator>().enabled);
		Assert.True(game.RedSignal.activeInHierarchy);
		Assert.True(GameController.IsCamReachesPosBool);
	}

	[Fact]
	public void TooManyCarsOnStageJamTheLevel()
	{
		GameController game = Level(1);
		Until(() => PublicScript.isGameOver, 60);
		float jammed = Time.time;
		Assert.Contains("traffic jam", printed);
		Assert.True(game.cams[2].activeInHierarchy);
		Assert.False(game.cams[0].activeInHierarchy);
		// Failure is expected about 4 s after the jam, inside the 0.1 s window that FailsAt checks
		// on both sides.
		FailsAt(jammed + 4);
	}

	[Fact]
	public void AReleasedCarMeetingCrossTrafficCrashes()
	{
		GameController game = Level(1);
		WaitUntil(29.66f);
		// The pose is taken before the tap so that, after the shake ends, the camera can be shown
		// to be back exactly where it was.
		Vector3 pose = game.cams[0].transform.localPosition;
		Runner.Tap(300, 300);
		Until(() => PublicScript.isGameOver, 1);
		float crashed = Time.time;
		Vector3 still = game.cams[0].transform.localPosition;
		// A single step after the crash must move the camera's x, which shows that the shake has
		// started.
		Runner.Step();
		Assert.NotNull(GameObject.Find("carDash(Clone)"));
		Assert.NotNull(GameObject.Find("dust(Clone)"));
		Assert.Contains("sound: carDash", printed);
		Assert.True(CameraShake.shake > 0);
		Assert.NotEqual(still.x, game.cams[0].transform.localPosition.x);
		WaitUntil(crashed + 0.9f);
		Assert.Equal(pose, game.cams[0].transform.localPosition);
		WaitUntil(crashed + 1.1f);
		Assert.True(game.cams[1].activeInHierarchy);
		Transform crashCamera = game.cams[1].transform;
		// sight is the crash camera's forward direction in world space, and toCrash is the unit
		// vector to crashLookAt; matching their y and z to 3 places shows the camera looks at the
		// crash point.
		Vector3 sight = crashCamera.rotation * Vector3.forward, toCrash = (game.crashLookAt.position - crashCamera.position).normalized;
		Assert.Equal(toCrash.y, sight.y, 3);
		Assert.Equal(toCrash.z, sight.z, 3);
		FailsAt(crashed + 4.5f);
	}

	[Fact]
	public void SantaCarsCountOnSantaLevels()
	{
		GameController game = Level(2);
		WaitUntil(18.1f);
		Runner.Tap(300, 300);
		Until(() => GameController.carCount == 1, 6);
		// On level 2 the first counted car also raises santaCarCount and still shows as 1/10.
		Assert.Equal(1, GameController.santaCarCount);
		Assert.Equal("1/10", game.carPassedText.text);
	}

	[Fact]
	public void SignalTwoAndSignalThreeReleaseTheirOwnLanes()
	{
		GameController game = Level(3);
		Runner.Wait(18.1f);
		GameObject released = GameObject.FindWithTag("AiCarOpposite"), held = GameObject.FindWithTag("AiCar");
		Assert.True(game.RedSignal2.activeInHierarchy);
		Runner.Tap(400, 300);
		Assert.True(game.GreenSignal2.activeInHierarchy);
		Until(() => GameController.carCount == 1, 10);
		// The released opposite car is gone by the first count, while the held AiCar stays parked
		// with z in [0, 1].
		Assert.False(released);
		Assert.InRange(held.transform.position.z, 0, 1);
		Runner.Tap(300, 300);
		Runner.Tap(400, 300);
		Runner.Tap(400, 300);
		Runner.Tap(300, 300);
		Assert.True(game.RedSignal.activeInHierarchy);
		// This tap sequence must end on the red signal without any line starting with error: being
		// printed.
		Assert.DoesNotContain(printed, line => line.StartsWith("error:"));

		game = Level(10);
		Runner.Wait(18.1f);
		released = GameObject.FindWithTag("AiCar2");
		held = GameObject.FindWithTag("AiCar");
		Assert.Equal(0, released.GetComponent<ObjectMoving2>().velocitySpeed);
		Assert.Equal(0, held.GetComponent<ObjectMoving>().velocitySpeed);
		Assert.True(game.RedSignal3.activeInHierarchy);
		Runner.Tap(500, 300);
		Assert.True(game.GreenSignal3.activeInHierarchy);
		Until(() => GameController.carCount == 1, 10);
		Assert.False(released);
		Assert.InRange(held.transform.position.z, 0, 1);
	}

	[Fact]
	public void LevelCompleteScreenSavesUnlocksAndRoutesItsButtons()
	{
		PlayerPrefs.SetInt("unlockLevels", 1);
		PlayerPrefs.SetInt("TotalScore", 50);
		LevelSelection.clickedLevel = 1;
		PublicScript.score = PublicScript.levelScore = 100;
		GameController.carCount = 10;
		GameController.santaCarCount = 0;
		Runner.Load("LevelComplete");
		Runner.Wait(1.3f);
		// The stored total of 50 plus the score of 100 gives 150, and clickedLevel 1 raises
		// unlockLevels from 1 to 2.
		Assert.Equal(150, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal(2, PlayerPrefs.GetInt("unlockLevels"));
		Assert.Equal("Total Score    : 150", GameObject.Find("totalScore").GetComponent<GUIText>().text);
		Assert.Equal("Buses Passed : 10", GameObject.Find("carpassed").GetComponent<GUIText>().text);
		Assert.Contains("ads: show ad (LEVEL_COMPLETE)", printed);
		Runner.Tap(400, 72);
		Assert.Contains("open URL: market://search?q=pub:Example Studio", printed);
		Runner.Tap(720, 55);
		Assert.Contains("share: requested", printed);
		Runner.Tap(560, 144);
		Runner.Wait(0.1f);
		Assert.Equal("level2", Application.loadedLevelName);

		// The scene is loaded again with the statics left from the first load, so the tap here
		// tests only the menu route.
		Runner.Load("LevelComplete");
		Runner.Tap(240, 144);
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void StoreButtonsAskBillingAndAreAnsweredUnpaid()
	{
		Runner.Load("menu");
		Runner.Tap(160, 48);
		// Before the tap at (680, 408), the same store tap prints no billing line at all.
		Assert.DoesNotContain(printed, line => line.StartsWith("billing"));
		Runner.Tap(680, 408);
		Runner.Tap(160, 48);
		Runner.Tap(400, 48);
		// The sequence comparison also fixes the order: remove_ads first, then unlock_all_levels.
		Assert.Equal(new[] { "billing: remove_ads not purchased (unpaid)", "billing: unlock_all_levels not purchased (unpaid)" }, printed.Where(line => line.StartsWith("billing")));
	}

	[Fact]
	public void PurchasePromptBuysOnYesOnly()
	{
		Runner.Load("menu");
		NativeAlertExample.ShowAlert();
		NativeAlertListener.Answer("Yes");
		NativeAlertExample.ShowAlert1();
		NativeAlertListener.Answer("Yes");
		// The extra No answer must not add a billing line.
		NativeAlertListener.Answer("No");
		Assert.Equal(new[] { "billing: unlock_all_guns not purchased (unpaid)", "billing: unlock_all_levels not purchased (unpaid)" }, printed.Where(line => line.StartsWith("billing")));
		NativeAlertListener.Answer(null);
		object prompt = GameObject.Find("NativeAlertExample").GetComponent<NativeAlertExample>();
		// log is a private instance field, so it is read by reflection to confirm the text that a
		// null answer leaves.
		Assert.Equal("\n Cancelled", typeof(NativeAlertExample).GetField("log", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(prompt));
	}

	[Fact]
	public void TimerShowsMinutesAndPaddedSeconds()
	{
		Level(1);
		WaitUntil(10.5f);
		GUIText timer = GameObject.Find("timer").GetComponent<GUIText>();
		Assert.Equal("0 : 09", timer.text);
		WaitUntil(11.5f);
		Assert.Equal("0 : 10", timer.text);
		// Writing 59 shows that the seconds are padded to two digits and roll over into 1 : 00 a
		// second later.
		Timer.seconds = 59;
		WaitUntil(12.5f);
		Assert.Equal("0 : 59", timer.text);
		WaitUntil(13.5f);
		Assert.Equal("1 : 00", timer.text);
	}

	[Fact]
	public void MenuBackgroundTrafficAndEffectsRun()
	{
		Runner.Load("menu");
		Vector3 start = GameObject.Find("MenuCar").transform.position;
		WaitUntil(5.5f);
		Assert.True(GameObject.Find("MenuCar").transform.position.z > start.z + 50);
		WaitUntil(8.5f);
		// MenuCar goes more than 50 forward by 5.5 s and is back under 30 by 8.5 s, so it reverses
		// direction in between.
		Assert.True(GameObject.Find("MenuCar").transform.position.z < start.z + 30);
		Assert.Equal(5, GameObject.FindGameObjectsWithTag("AiCar").Length);
		Assert.Null(GameObject.Find("Train"));
		Assert.Contains("The Has Destroyed", printed);
		Assert.Contains("sound: horn", printed);
		Assert.Single(GameObject.Find("SelectRandomCar").GetComponentsInChildren<Transform>().Where(t => t.name.StartsWith("showroom")));
		// At 90 degrees a second, 8.5 s gives 765, which is 45 modulo 360.
		Assert.Equal(8.5f * 90 % 360, GameObject.Find("RotateObject").transform.eulerAngles.y, 1);
		// The road offset grows at 0.5 a second, so it reads 4.25 at 8.5 s.
		Assert.Equal(8.5f * 0.5f, GameObject.Find("Road").renderer.material.mainTextureOffset.x, 2);
		Assert.True(GameObject.Find("Balloon").transform.position.y > 0);

		Runner.Load("DumyScene");
		Transform spinner = GameObject.Find("loading").transform;
		Runner.Step();
		// eulerAngles are reported in [0, 360), so a turn of -3 degrees reads as 357.
		Assert.Equal(357, spinner.eulerAngles.z, 1);
	}

	[Fact]
	public void UpgradeCarsShowOneByUnlocksAndHideOnContinue()
	{
		PlayerPrefs.SetInt("unlockLevels", 1);
		Runner.Load("LevelComplete");
		GameObject[] cars = GameObject.Find("carUpgrade").GetComponent<RandomUpgradeCar1>().cars;
		Runner.Step();
		// One frame after loading, exactly one of the upgrade cars is shown.
		Assert.Single(cars.Where(car => car.activeInHierarchy));
		Runner.Tap(560, 144);
		Assert.Empty(cars.Where(car => car.activeInHierarchy));
	}

	[Fact]
	public void CarSelectionPlaysThePickedLevel()
	{
		PlayerPrefs.SetInt("unlockLevels", 3);
		Runner.Load("menu");
		Runner.Tap(568, 336);
		// The level is loaded one step after the tap rather than at the tap itself.
		Runner.Step();
		Assert.Equal("level3", Application.loadedLevelName);
		Assert.Equal(3, LevelSelection.clickedLevel);
		Runner.Step();
		Assert.Single(GameObject.FindGameObjectsWithTag("AiCarOpposite"));
	}

	[Fact]
	public void CrossTrafficDrivesItsLanesAndLeavesAtTheFarEnd()
	{
		// Spawn index 0 at the start of the level: a cross car, not a truck.
		GameController.carPos = 0;
		Level(1);
		WaitUntil(1);
		// After one second the three cross vehicles must still be inside these x bounds.
		Assert.True(GameObject.Find("carOpponenet(Clone)").transform.position.x > -300);
		Assert.True(GameObject.Find("carOpponenetOppos").transform.position.x < 450);
		Assert.True(GameObject.Find("truckOpponenet").transform.position.x < 480);
		WaitUntil(21);
		// By 21 s, Find returns null for all three, so each has been destroyed at the far end.
		Assert.Null(GameObject.Find("carOpponenet(Clone)"));
		Assert.Null(GameObject.Find("carOpponenetOppos"));
		Assert.Null(GameObject.Find("truckOpponenet"));
	}
}
