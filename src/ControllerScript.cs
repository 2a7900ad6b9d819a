using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// State shared across scenes: the teams, the tournament flag, sound and the rating flag.
/// </summary>
public class ControllerScript {

	public static string team1;
	public static int team2;
	public static bool isTorunament;
	public const string mainMenuScene = "MainMenu";
	static string[] arrayOfTeams = { "Japan", "China", "Korea", "Thailand", "Brazil", "USA", "Russia", "India", "Mexico" };

	public static string[] getArrayOfTeams () {
		return arrayOfTeams;
	}

	public static void LoadMainMenuScene () {
		SceneManager.LoadScene (mainMenuScene);
	}

	/// <summary>
	/// Keeps the choice, which BackgroundMusicController.play reads, and switches the music.
	/// </summary>
	public static void toggleSoundOnOff (bool on) {
		PlayerPrefs.SetInt ("soundOn", on ? 1 : 0);
		if (on) {
			BackgroundMusicController.instance.play ();
		} else {
			BackgroundMusicController.instance.GetComponent<AudioSource> ().Stop ();
		}
	}

	public static bool hasUserRatedApp () {
		return PlayerPrefs.GetInt ("userRatedApp") == 1;
	}
}
