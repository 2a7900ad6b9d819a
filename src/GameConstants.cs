using UnityEngine;

/// <summary>
/// Saved game values: coins, the player's name and fighter, bought fighters and their health and
/// power. They live in PlayerPrefs, so they last between runs.
/// </summary>
public class GameConstants {

	public enum GameMode {NONE, MAP}
	public static GameMode mode;
	public static int MapLevelNo;
	// True until the main menu's first Start after launch.
	public static bool isfirstTime = true;
	// No screen recorder here, so the replay button stays hidden.
	public static bool isEveryPlayVideoSupported = false;
	public static string mySelectedTeam;
	// Fighter n of the profile's three sets costs itemPrice[n-1]; the first one is free.
	public static int[] itemPrice = { 0, 100, 150, 200, 250, 300, 350, 400, 450, 500, 600, 700 };

	public static int getCoins () {
		return PlayerPrefs.GetInt ("coins");
	}

	public static void updateCoins (int coins) {
		PlayerPrefs.SetInt ("coins", coins);
	}

	public static string getPlayerName () {
		return PlayerPrefs.GetString ("playerName", "Player");
	}

	public static string getTempPlayerName () {
		return PlayerPrefs.GetString ("tempPlayerName", getPlayerName ());
	}

	// Fighter n is stored as id n+11, so the first fighter is 12.
	public static int getCurrentPlayer () {
		return PlayerPrefs.GetInt ("currentPlayer", 12);
	}

	public static void saveCurrentPlayer (int id) {
		PlayerPrefs.SetInt ("currentPlayer", id);
	}

	public static int getHealth (int id) {
		return PlayerPrefs.GetInt ("Health" + id, UFE.config.characters [id].lifePoints);
	}

	public static void setHealth (int id, int health) {
		PlayerPrefs.SetInt ("Health" + id, health);
	}

	public static int getStamina (int id) {
		return PlayerPrefs.GetInt ("Stamina" + id, UFE.config.characters [id].maxGaugePoints);
	}

	public static void setStamina (int id, int stamina) {
		PlayerPrefs.SetInt ("Stamina" + id, stamina);
	}

	public static bool isItemUnlocked (string item) {
		return PlayerPrefs.GetInt (item) == 1;
	}

	public static void unlockItem (string item) {
		PlayerPrefs.SetInt (item, 1);
	}

	// What a new player has without paying: the starting fighter.
	public static void unlockLimitedItems () {
		unlockItem ("Player12");
	}

	public static void loadMySelectedTeam () {
		mySelectedTeam = PlayerPrefs.GetString ("mySelectedTeam", ControllerScript.getArrayOfTeams () [0]);
	}
}
