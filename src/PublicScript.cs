using UnityEngine;

/// <summary>
/// The level's own state, one in each level scene: the game-over and level-complete flags, the
/// scores and each level's target, checked each time a car reaches the finish.
/// </summary>
public class PublicScript : MonoBehaviour {
	public static bool isGameOver, isLevelComplete;
	public static int score, levelScore;
	public static int tar1 = 10, tar2 = 10, tar3 = 10, tar4 = 10, tar5 = 10;
	public static int tar6 = 12, tar7 = 12, tar8 = 12, tar9 = 12, tar10 = 12;
	public static int tar11 = 15, tar12 = 15, tar13 = 15, tar14 = 15, tar15 = 15;
	public static int tar16 = 20, tar17 = 20, tar18 = 20, tar19 = 20, tar20 = 20;
	public static PublicScript PublicScriptInst;

	// Statics outlive the scene, so each level starts clean here.
	void Awake () {
		PublicScriptInst = this;
		isGameOver = false;
		isLevelComplete = false;
		score = 0;
		levelScore = 0;
	}

	/// <summary>
	/// Counts what GameController.UpdateCarCount shows: santa cars on levels 2, 5, 8, 13, 16 and
	/// 19, cars on the rest.
	/// </summary>
	public void CheckForLevelComplete () {
		int level = LevelSelection.clickedLevel;
		int[] targets = {tar1, tar2, tar3, tar4, tar5, tar6, tar7, tar8, tar9, tar10, tar11, tar12, tar13, tar14, tar15, tar16, tar17, tar18, tar19, tar20};
		bool santaLevel = level == 2 || level == 5 || level == 8 || level == 13 || level == 16 || level == 19;
		int count = santaLevel ? GameController.santaCarCount : GameController.carCount;
		if(!isGameOver && level >= 1 && level <= targets.Length && count >= targets[level - 1])
		{
			isLevelComplete = true;
			Application.LoadLevel("LevelComplete");
		}
	}
}
