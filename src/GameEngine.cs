using UnityEngine;

public class GameEngine : MonoBehaviour {

	// Set by the game level while its menu is shown.
	public static bool game_menu=false;
}
