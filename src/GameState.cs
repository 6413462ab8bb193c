/*
 * Eight game states numbered 1 to 8, so a zero default matches none.
 */
using UnityEngine;

public enum GameState {

		MENU = 1,
		GAME_PLAY,
		LEVEL_COMPLETE,
		LEVEL_FAIL,
		SETTINGS,
		STORE_PAGE,
		LEVEL_SELECTION,
		OTHERS
}
