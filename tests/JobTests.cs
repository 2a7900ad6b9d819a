/*
 * Drives the game by feeding text commands to Host, then checks the captured console log and the
 * screen dump. Each test inherits a fresh start from GameTest, with cleared PlayerPrefs, no quit
 * request and tournament mode off. Screen is an indented tree: each level adds two spaces, a
 * component shows in parentheses and a label's text in quotes. A "wait" advances game time, so its
 * figures mark windows that the behaviour must fall in.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Assets.Plugins.SmartLevelsMap.Scripts;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>One test for each job in shared/JOBS.md, run from the start.</summary>
public class JobTests : GameTest {

	/// <summary>
	/// Counts literal, non-overlapping matches in the whole log so far; Regex.Escape keeps '.' or
	/// '!' from acting as patterns.
	/// </summary>
	int Count (string text) { return Regex.Matches (Log, Regex.Escape (text)).Count; }

	[Fact]
	public void Job01_GameOpensOnItsMainMenu () {
		Assert.Contains ("MainMenu (MainMenuListener)", Screen);
		// A fresh profile shows fighter 1, the name "Player" and 0 coins.
		Assert.Contains ("PlayerPostion\n    1 (Animator)", Screen);
		Assert.Contains ("coinsLabel \"0\"\n  playerName \"Player\"\n  PlayerAvatar <CharacterAvatar/1>", Screen);
		Assert.Contains ("AudioSource plays BMSound", Log);
		Assert.Contains ("Ad state: OnBecomeActive", Log);
		// Home must report OnMainMenu without firing OnBecomeActive again, hence exactly 1.
		Do ("click HeaderMenuListener.homeButtonClicked");
		Assert.Contains ("Ad state: OnMainMenu", Log);
		Assert.Equal (1, Count ("OnBecomeActive"));
		// The music count is taken first, so mainMenuCalled must start BMSound exactly once more
		// when no UI-tagged object is left.
		int plays = Count ("AudioSource plays BMSound");
		Object.Destroy (GameObject.FindGameObjectWithTag ("UI"));
		Do ("click UFEBridgeScript.mainMenuCalled");
		Assert.Equal (plays + 1, Count ("AudioSource plays BMSound"));
	}

	[Fact]
	public void Job02_Header () {
		Do ("click HeaderMenuListener.addCoinsButtonClicked");
		Assert.Contains ("coinsLabel \"100\"", Screen);
		Do ("click HeaderMenuListener.settingsButtonClicked", "click HeaderMenuListener.updateProfileButtonClicked");
		Assert.Contains ("SubMenus/SettingsMenu", Screen);
		Assert.Contains ("PlayerProfileMenu (UserProfileData)", Screen);
		Do ("click HeaderMenuListener.homeButtonClicked");
		Assert.DoesNotContain ("PlayerProfileMenu", Screen);
		Assert.Contains ("MainMenu (MainMenuListener)", Screen);
		// Both buttons end in a rewarded-ad state, giving two OnRewarded lines.
		Do ("click HeaderMenuListener.moreGamesButtonClicked", "click HeaderMenuListener.WatchVideoAdsClicked");
		Assert.Equal (2, Count ("Ad state: OnRewarded"));
	}

	[Fact]
	public void Job03_MainMenu () {
		// Passing true switches sound off: UFE music off and BMSound stopped.
		Do ("click MainMenuListener.SoundOnOff true");
		Assert.Contains ("UFE: music off", Log);
		Assert.Contains ("AudioSource stops BMSound", Log);
		Do ("click MainMenuListener.RateUsButtonClicked", "click MainMenuListener.moreGames", "click MainMenuListener.YoutubeLink");
		Assert.Equal (3, Count ("Application.OpenURL"));
		Do ("click MainMenuListener.WatchVideoAdsClicked");
		Assert.Contains ("Ad state: OnRewarded", Log);
		// Coins are added first so clearAllClicked is seen taking a non-zero balance back to 0.
		Do ("click HeaderMenuListener.addCoinsButtonClicked", "click MainMenuListener.clearAllClicked");
		Assert.Equal (0, GameConstants.getCoins ());
		Do ("click MainMenuListener.exitButton");
		Assert.True (Application.quitting);
		// Reset so Escape is checked on its own.
		Application.quitting = false;
		Do ("key Escape");
		Assert.True (Application.quitting);
		Do ("click MainMenuListener.settingButtonClicked");
		Assert.Contains ("OptionsScreen", Screen);
		Assert.DoesNotContain ("MainMenu (", Screen);
	}

	[Fact]
	public void Job04_Profile () {
		// 1000 coins cover the 150-coin item: 1000 - 150 = 850.
		GameConstants.updateCoins (1000);
		Do ("click MainMenuListener.editPlayerButtonClicked");
		Assert.Contains ("nameLabel \"Player\"", Screen);
		Assert.Contains ("PlayerPostion\n    1 (Animator)", Screen);
		Assert.Contains ("  Set1GameObject\n", Screen);
		Do ("click UserProfileData.ItemButtonClicked 3");
		Assert.Contains ("itemCost \"150\"\n  buyButton\n", Screen);
		Do ("click UserProfileData.unlockItem");
		Assert.Contains ("status \"bought successfully\"", Screen);
		Assert.Equal (850, GameConstants.getCoins ());
		// Item button 4 is Player15, unlocked here through an ad.
		Do ("click UserProfileData.ItemButtonClicked 4", "click UserProfileData.unlockItemThroughAdd");
		Assert.True (GameConstants.isItemUnlocked ("Player15"));
		Assert.Contains ("  okButton\n", Screen);
		Do ("click UserProfileData.activeSet3");
		Assert.Contains ("  Set3GameObject\n", Screen);
		Assert.DoesNotContain ("Set1GameObject", Screen);
		// On ok the current player becomes 15, and the header shows "Sam" with avatar 4.
		Do ("type UserProfileData.nameLabel Sam", "click UserProfileData.okBtnClicked", "wait 1");
		Assert.Equal (15, GameConstants.getCurrentPlayer ());
		Assert.Contains ("playerName \"Sam\"\n  PlayerAvatar <CharacterAvatar/4>", Screen);
		Assert.Contains ("MainMenu (MainMenuListener)", Screen);
		Do ("click MainMenuListener.editPlayerButtonClicked", "click UserProfileData.backButtonClicked");
		Assert.DoesNotContain ("PlayerProfileMenu", Screen);
	}

	[Fact]
	public void Job05_MapMode () {
		ToMapFight (3);
		Assert.Contains ("UFE: FIGHT! Player vs Chan", Log);
		Do ("win");
		// A level 3 win gives 3 stars and either 30 or 60 coins.
		Assert.Equal (3, LevelsMap.GetStars (3));
		Assert.Contains (GameConstants.getCoins (), new [] { 30, 60 });
		Assert.Contains ("instruction \"Level - 3 cleared\"", Screen);
		int coins = GameConstants.getCoins ();
		// Coins are noted so the level 4 loss is shown to pay nothing and give 0 stars.
		Do ("click UFEBridgeScript.GoToMapModeScreen", "click LevelsMap.SelectLevel 4");
		ToFight ();
		Do ("lose");
		Assert.Contains ("instruction \"Level-4 failed\"", Screen);
		Assert.Equal (coins, GameConstants.getCoins ());
		Assert.Equal (0, LevelsMap.GetStars (4));
	}

	[Fact]
	public void Job06_KnockoutLadder () {
		// The ladder opens on Akira; a win pays 20 coins, marks slot 0 K.O and brings Bo next.
		Do ("click MainMenuListener.GoToCareerModeScreen", "click SuddenDeathTournamentScript.nextButtonClicked");
		Assert.Contains ("player2Name \"Akira\"", Screen);
		ToFight ();
		Do ("win", "click UFEBridgeScript.GoToKnockoutModeScreen");
		Assert.Equal (20, GameConstants.getCoins ());
		Assert.Contains ("playerstatus0 \"K.O\"", Screen);
		Do ("click SuddenDeathTournamentScript.nextButtonClicked");
		Assert.Contains ("player2Name \"Bo\"", Screen);
		ToFight ();
		// A loss resets the ladder to match 0.
		Do ("lose");
		Assert.Equal (0, UFEGameConstants.getKnockoutMatchNumber ());
		Assert.Contains ("descriptionLabel \"KNOCKED OUT !!!\"", Screen);
		// Match 4 faces Emil, and beating him ends the ladder.
		UFEGameConstants.setKnockoutMatchNumber (4);
		Do ("click UFEBridgeScript.GoToKnockoutModeScreen", "click SuddenDeathTournamentScript.nextButtonClicked");
		Assert.Contains ("player2Name \"Emil\"", Screen);
		ToFight ();
		Do ("win");
		Assert.Contains ("instruction \"Congratulations, you kicked out all your enemies !!!\"", Screen);
		Assert.Contains ("descriptionLabel \"WINNER !!!\"", Screen);
		// A finished ladder offers a replay; confirming resets to match 0 and returns to the main
		// menu.
		Do ("click UFEBridgeScript.GoToKnockoutModeScreen", "click SuddenDeathTournamentScript.nextButtonClicked");
		Assert.Contains ("descriptionLabel \"you knockout all enemies, want to play again?\"", Screen);
		Do ("click AlertDialogManager.confirmButtonClicked");
		Assert.Equal (0, UFEGameConstants.getKnockoutMatchNumber ());
		Assert.Contains ("MainMenu (MainMenuListener)", Screen);
		Assert.DoesNotContain ("SuddenDeathTournament", Screen);
	}

	[Fact]
	public void Job07_VersusMenu () {
		// With 160 coins, one health and one power boost leave 10, so together they cost 150,
		// moving health 0.20 to 0.22 and gauge 0.50 to 0.51.
		GameConstants.updateCoins (160);
		ToVersusMenu (3);
		Assert.Contains ("player1Name \"Player\"\n  player2Name \"Chan\"", Screen);
		Assert.Contains ("ownhealth [0.20]\n  enemyHealth [0.27]\n  ownGauge [0.50]", Screen);
		Do ("click VersusMenuListener.addHealth", "click VersusMenuListener.addPower");
		Assert.Equal (10, GameConstants.getCoins ());
		Assert.Contains ("ownhealth [0.22]", Screen);
		Assert.Contains ("ownGauge [0.51]", Screen);
		// A second health boost with 10 coins opens the coins dialog, which shows 40.
		Do ("click VersusMenuListener.addHealth");
		Assert.Contains ("requiredCoinsLabel \"40\"", Screen);
		// Order runs Bo, Chan, Dara: up from Chan gives Dara, two steps down give Bo, written to
		// UFE.config.
		Do ("click CoinsAlertDialog.exitButton", "click VersusMenuListener.changeEnemyIndexUp");
		Assert.Contains ("player2Name \"Dara\"", Screen);
		Do ("click VersusMenuListener.changeEnemyIndexDown", "click VersusMenuListener.changeEnemyIndexDown");
		Assert.Contains ("player2Name \"Bo\"", Screen);
		Assert.Equal ("Bo", UFE.config.player2Character.characterName);
		Do ("click VersusMenuListener.backButtonClicked");
		Assert.Contains ("MapMenu (LevelsMap)", Screen);
		Assert.DoesNotContain ("VersusMenu", Screen);
		Do ("click LevelsMap.SelectLevel 3", "click VersusMenuListener.nextMatchButtonClicked");
		Assert.Contains ("WarmUpPlayersMenu (WarmUpPlayersMenuListener)", Screen);
	}

	[Fact]
	public void Job08_WarmUp () {
		ToVersusMenu (3);
		Do ("click VersusMenuListener.nextMatchButtonClicked", "wait 0.5");
		Assert.Matches ("\nStage[1-4]\n", Screen);
		var camera = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<CutSceneCamera> ();
		Assert.True (camera.enabled);
		// The camera first frames player 1, then player 2 after 10 s.
		Assert.Equal ("Player1", camera.target.root.gameObject.tag);
		Assert.Contains ("player1Name \"Player\"", Screen);
		// After 20 s the versus screen takes over, and 3 s later the HUD appears; 10 + 10 + 3 = 23
		// fits ToFight's 24-second wait.
		Do ("wait 10");
		Assert.Equal ("Player2", camera.target.root.gameObject.tag);
		Assert.Contains ("player2Name \"Chan\"", Screen);
		Do ("wait 10");
		Assert.Contains ("Ad state: OnPlaying", Log);
		Assert.False (camera.enabled);
		Assert.Contains ("VersusModeScreen", Screen);
		Do ("wait 3");
		Assert.Contains ("\nHUD\n", Screen);
		// After a loss, and with the UI-tagged object gone, a second fight must still reach FIGHT.
		Do ("lose", "wait 3", "click UFEBridgeScript.GoToMapModeScreen", "click LevelsMap.SelectLevel 3");
		Object.Destroy (GameObject.FindGameObjectWithTag ("UI"));
		ToFight ();
		Assert.Equal (2, Count ("UFE: FIGHT!"));
	}

	[Fact]
	public void Job09_VersusScreenBeforeTheFight () {
		ToVersusMenu (3);
		// 20.6 s lands on the versus screen, past 20 but before the HUD at 23.
		Do ("click VersusMenuListener.nextMatchButtonClicked", "wait 20.6");
		Assert.Contains ("VersusModeScreen (DefaultVersusModeScreen)", Screen);
		Assert.Contains ("UFE: highlighted FightButton", Log);
		Assert.Contains ("UFE: music music\nUFE: sound onLoadSound", Log);
		// Escape cancels to the main menu without quitting, and the pending fight must not start.
		Do ("key Escape");
		Assert.Contains ("UFE: sound cancelSound", Log);
		Assert.Contains ("MainMenu (MainMenuListener)", Screen);
		Assert.False (Application.quitting);
		Do ("wait 3");
		Assert.DoesNotContain ("HUD", Screen);
	}

	[Fact]
	public void Job10_AfterBattleScreenInVersusMode () {
		// Fighters are chosen directly; 3.1 s reaches the fight, against Akira.
		Do ("click UFEBridgeScript.selectMyPlayer", "click UFEBridgeScript.selectEnemy", "click UFEBridgeScript.fightMenuCalled", "wait 3.1", "win");
		Assert.Contains ("instruction \"Welldone, you just smashed Akira\"", Screen);
		Assert.Contains ("SubMenus/5StarRatingDialog", Screen);
		Assert.Contains ("SliderBar", Screen);
		Assert.DoesNotContain ("MainButtons", Screen);
		Assert.DoesNotContain ("HUD", Screen);
		Assert.DoesNotContain ("TouchControls", Screen);
		// The slider shows for about 2.5 s, then the buttons replace it.
		Do ("wait 2.5");
		Assert.Contains ("MainButtons\n    repeatBattleButton\n    mainMenuButton\n", Screen);
		Assert.DoesNotContain ("SliderBar", Screen);
		Assert.Contains ("Ad state: OnGameOver", Log);
		Do ("click UFEBridgeScript.mainMenuCalled", "click UFEBridgeScript.fightMenuCalled", "wait 3.1", "lose");
		Assert.Contains ("instruction \"Oh looser, Better luck next time\"", Screen);
	}

	[Fact]
	public void Job11_CoinsDialog () {
		ToVersusMenu (3);
		// With no coins, a health boost asks for 50.
		Do ("click VersusMenuListener.addHealth");
		Assert.Contains ("requiredCoinsLabel \"50\"", Screen);
		Do ("click CoinsAlertDialog.WatchVideoAdsClicked");
		Assert.Contains ("Ad state: OnRewarded", Log);
		Assert.DoesNotContain ("CoinsAlertDialog", Screen);
		Do ("click VersusMenuListener.addPower", "click CoinsAlertDialog.exitButton");
		Assert.DoesNotContain ("CoinsAlertDialog", Screen);
	}

	[Fact]
	public void Job12_HitOverlays () {
		// Each overlay appears by 0.2 s, not at once, and is gone by 0.9 s.
		foreach (var overlay in new [] { "OwnPlayerBoold", "OpponentPlayerBoold" }) {
			Do ("click InGameEffectsMenuManager.display" + overlay);
			Assert.DoesNotContain ("Blood", Screen);
			Do ("wait 0.2");
			Assert.Contains ("PlayerBlood", Screen);
			Do ("wait 0.7");
			Assert.DoesNotContain ("Blood", Screen);
		}
		Do ("click InGameEffectsMenuManager.displayOwnLowPowerSprite");
		Assert.Contains ("ownPlayerLowPowerBlood", Screen);
		Do ("click InGameEffectsMenuManager.hideOwnLowPowerSprite");
		Assert.DoesNotContain ("Blood", Screen);
		// A second manager must remove its own object, so Unity's == reports it null.
		var second = new GameObject ("SecondEffects");
		second.AddComponent<InGameEffectsMenuManager> ();
		Assert.True (second == null);
	}

	[Fact]
	public void Job13_TournamentDraw () {
		Assert.DoesNotContain ("TournamentManager", Screen);
		// Loading the main menu in tournament mode creates the manager; a second load keeps that
		// instance and one object.
		ControllerScript.isTorunament = true;
		SceneManager.LoadScene (ControllerScript.mainMenuScene);
		var manager = TorunametManagerScript.instance;
		int first = ControllerScript.team2;
		SceneManager.LoadScene (ControllerScript.mainMenuScene);
		Assert.True (manager != null);
		Assert.Same (manager, TorunametManagerScript.instance);
		Assert.Single (GameObject.all, g => g.name == "TournamentManager");
		// A redraw must change team2 and never give team1 the team at either drawn index.
		manager.selectRandomTeamsForTournament ();
		Assert.NotEqual (first, ControllerScript.team2);
		Assert.DoesNotContain (ControllerScript.team1, new [] { first, ControllerScript.team2 }.Select (i => ControllerScript.getArrayOfTeams () [i]));
	}

	[Fact]
	public void Job14_CameraFollow () {
		// Target at (3, 1, 4) facing +x: after 5 s the camera sits 10 behind and 5 above, at (-7,
		// 6, 4), pitched atan(5 / 10) = 26.57 degrees.
		var target = new GameObject ("Target").transform;
		target.position = new Vector3 (3, 1, 4);
		target.rotation = Quaternion.Euler (0, 90, 0);
		var camera = new GameObject ("Camera").AddComponent<CutSceneCamera> ();
		camera.target = target;
		// One step moves only partway, to yaw 5.4 and height 0.24, so the camera eases.
		Loop.Step ();
		Assert.Equal (5.4, camera.transform.eulerAngles.y, 0.1);
		Assert.Equal (0.24, camera.transform.position.y, 0.01);
		Do ("wait 5");
		Assert.Equal (-7, camera.transform.position.x, 0.1);
		Assert.Equal (6, camera.transform.position.y, 0.1);
		Assert.Equal (4, camera.transform.position.z, 0.1);
		Assert.Equal (90, camera.transform.eulerAngles.y, 0.1);
		Assert.Equal (26.57, camera.transform.eulerAngles.x, 0.1);
	}

	[Fact]
	public void Job15_MenuFighterHiddenOnFightAndVersusMenus () {
		// The player child is listed on the main menu, absent on the versus menu, then back.
		Assert.Contains ("MenuPlayer (MenuPlayerController)\n  player\n", Screen);
		ToVersusMenu (3);
		Assert.Contains ("MenuPlayer (MenuPlayerController)\nUFEBridge", Screen);
		Do ("click VersusMenuListener.backButtonClicked");
		Assert.Contains ("MenuPlayer (MenuPlayerController)\n  player\n", Screen);
	}

	[Fact]
	public void Job16_OpponentSpawn () {
		bool built = false;
		// The path follows team2, 4 here; the factory records that it ran.
		Resources.Register ("Prefabs/Opponents/Opponent_4", () => { built = true; return new GameObject ("Opponent"); });
		ControllerScript.team2 = 4;
		var holder = new GameObject ("Holder");
		holder.AddComponent<EnemyInstantiationScript> ();
		// The enemy spawns at once as first child, scale 0.837, height 1.142.
		var enemy = holder.transform.GetChild (0);
		Assert.True (built);
		Assert.Equal ("mixamorig:Hips", enemy.name);
		Assert.Equal (0.837, enemy.localScale.x, 0.001);
		Assert.Equal (1.142, enemy.localPosition.y, 0.001);
		Assert.Contains ("SendMessage playIdleAnimation has no receiver!", Log);
	}

	[Fact]
	public void Job17_SceneProps () {
		// Starts disabled so SetupMyPlayerValues is seen enabling it between 0.1 and 0.6 s.
		var animator = new GameObject ("Animated").AddComponent<Animator> ();
		animator.enabled = false;
		animator.gameObject.AddComponent<SetupMyPlayerValues> ();
		var once = new GameObject ("Once");
		once.AddComponent<DestroySelf> ();
		var timed = new GameObject ("Timed");
		// Still there at 0.6 s, gone by 1.1 s; DestroySelf's object goes within 0.1 s.
		timed.AddComponent<TimeToLive> ().LifeTime = 1;
		var rotate = new GameObject ("Rotating").AddComponent<RotateSample> ();
		rotate.y = 90;
		rotate.TimeCompletion = 1;
		Do ("wait 0.1");
		Assert.True (once == null);
		Assert.False (animator.enabled);
		Do ("wait 0.5");
		Assert.True (animator.enabled);
		Assert.True (timed != null);
		Do ("wait 0.5");
		Assert.True (timed == null);
		Assert.Equal (90, rotate.transform.eulerAngles.y, 0.1);
	}

	[Fact]
	public void Job18_MatchStatsReset () {
		// Both set to 3, so a zero sum proves each was cleared.
		GameStatsScript.ownTeamGoals = GameStatsScript.otherTeamPasses = 3;
		GameStatsScript.resetStatsData ();
		Assert.Equal (0, GameStatsScript.ownTeamGoals + GameStatsScript.otherTeamPasses);
	}
}
