using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts the game as the start does, on empty PlayerPrefs, and reads the log and the screen.</summary>
public abstract class GameTest {
	readonly StringWriter log = new StringWriter ();

	protected GameTest () {
		Console.SetOut (log);
		PlayerPrefs.DeleteAll ();
		GameConstants.isfirstTime = true;
		Application.quitting = false;
		ControllerScript.isTorunament = false;
		Host.Build ();
	}

	protected string Log => log.ToString ();
	protected static string Screen => Host.Screen ();

	protected static void Do (params string [] commands) {
		foreach (var command in commands) Host.Do (command);
	}

	// From the versus menu through the warm-up to the fight.
	protected static void ToFight () {
		Do ("click VersusMenuListener.nextMatchButtonClicked", "wait 24");
	}

	// Quick start, then that level on the map.
	protected static void ToVersusMenu (int level) {
		Do ("click MainMenuListener.quickStartButtonClicked", "click LevelsMap.SelectLevel " + level);
	}

	protected static void ToMapFight (int level) {
		ToVersusMenu (level);
		ToFight ();
	}
}
