// Stand-in for the Universal Fighting Engine (the fighting engine, not rebuilt): its config, game
// modes, sound calls and screens, and a plain fight that the start ends with a winner.
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public enum GameMode { VersusMode, StoryMode, MapMode, KnockoutMode }

public class CharacterInfoEditor {
	public class CharacterInfo {
		public string characterName;
		public int lifePoints;
		public int maxGaugePoints;
	}
}

public class UFEConfig {
	public CharacterInfoEditor.CharacterInfo[] characters;
	public CharacterInfoEditor.CharacterInfo player1Character, player2Character;
	public bool music = true, soundfx = true;
	public int currentRound;
	public GameObject mainMenuScreen, optionsScreen, versusModeScreen, versusModeAfterBattleScreen;
}

public static class UFE {
	public static UFEConfig config = new UFEConfig ();
	public static GameMode gameMode;
	/// <summary>Raised when a fight ends, with the winner's and the loser's characters.</summary>
	public static event Action<CharacterInfoEditor.CharacterInfo, CharacterInfoEditor.CharacterInfo> OnGameEnds;
	static GameObject currentScreen;
	static GameObject hud, touchControls;
	static bool fighting;

	public static void SetCPU (int player, bool cpu) { Debug.Log ("UFE: player " + player + (cpu ? " is CPU" : " is human")); }
	public static void SetMusic (bool on) { config.music = on; Debug.Log ("UFE: music " + (on ? "on" : "off")); }
	public static void SetSoundFX (bool on) { config.soundfx = on; Debug.Log ("UFE: sound effects " + (on ? "on" : "off")); }
	public static void PlayMusic (AudioClip clip) { if (config.music) Debug.Log ("UFE: music " + clip.name); }
	public static void PlaySound (AudioClip clip) { if (config.soundfx) Debug.Log ("UFE: sound " + clip?.name); }
	public static void StopSounds () { Debug.Log ("UFE: sounds stopped"); }
	public static void DelayLocalAction (Action action, float seconds) { Loop.After (seconds, null, action); }
	public static void EnableCanvasScaler () { }
	public static void DisableCanvasScaler () { }
	public static void StartOptionsScreen () { ShowScreen (config.optionsScreen); }
	public static void StartMainMenuScreen () { ShowScreen (config.mainMenuScreen); }
	public static void StartStoryModeOpeningScreen () { Debug.Log ("UFE: story mode opening"); }

	/// <summary>Shows the versus screen; a moment later, if it is still shown, the fight begins.</summary>
	public static void StartVersusModeScreen () {
		var shown = ShowScreen (config.versusModeScreen);
		Loop.After (3, shown.transform, StartFight);
	}

	/// <summary>One screen at a time: showing one closes the one before.</summary>
	public static GameObject ShowScreen (GameObject prefab) {
		CloseCurrentScreen ();
		currentScreen = UnityEngine.Object.Instantiate (prefab) as GameObject;
		currentScreen.GetComponent<UFEScreen> ()?.OnShow ();
		return currentScreen;
	}

	public static void CloseCurrentScreen () {
		UnityEngine.Object.Destroy (currentScreen);
	}

	static void StartFight () {
		CloseCurrentScreen ();
		UnityEngine.Object.Destroy (hud);
		UnityEngine.Object.Destroy (touchControls);
		hud = new GameObject ("HUD") { tag = "HUD" };
		touchControls = new GameObject ("TouchControls") { tag = "GameController" };
		touchControls.AddComponent<TouchController> ();
		fighting = true;
		Debug.Log ("UFE: FIGHT! " + config.player1Character.characterName + " vs " + config.player2Character.characterName);
	}

	/// <summary>The start's input: the fight under way ends in that round, won or lost by player 1.</summary>
	public static void EndFight (bool player1Wins, int round) {
		if (!fighting) { Debug.Log ("UFE: no fight is under way"); return; }
		fighting = false;
		config.currentRound = round;
		var winner = player1Wins ? config.player1Character : config.player2Character;
		var loser = player1Wins ? config.player2Character : config.player1Character;
		Debug.Log ("UFE: " + winner.characterName + " wins in round " + round);
		OnGameEnds?.Invoke (winner, loser);
		ShowScreen (config.versusModeAfterBattleScreen);
	}
}

public class UFEScreen : MonoBehaviour {
	void FixedUpdate () { DoFixedUpdate (); }
	public virtual void DoFixedUpdate () { }
	public virtual void OnShow () { }
	public GameObject FindFirstSelectable () { return transform.childCount > 0 ? transform.GetChild (0).gameObject : null; }
	public void HighlightOption (GameObject option, BaseEventData pointerEvent) {
		Debug.Log ("UFE: highlighted " + option?.name);
	}
	/// <summary>Escape is the cancel key: it plays the cancel sound and runs the cancel action.</summary>
	public void DefaultNavigationSystem (AudioClip moveCursorSound, AudioClip selectSound, AudioClip cancelSound, Action cancelAction) {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			UFE.PlaySound (cancelSound);
			cancelAction ();
		}
	}
	public void GoToMainMenu () { UFE.StartMainMenuScreen (); }
}

public class VersusModeScreen : UFEScreen { }
public class VersusModeAfterBattleScreen : UFEScreen { }
