using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on.</summary>
public class RuleTests : GameTest {

	[Fact]
	public void BuyWithExactlyEnoughCoinsAndOneCoinShort () {
		Do ("click MainMenuListener.editPlayerButtonClicked", "click UserProfileData.ItemButtonClicked 3");
		// A balance of 149 coins is one short of this item's price; the next step sets 150, and a
		// successful buy leaves 0, so the price is 150.
		GameConstants.updateCoins (149);
		Do ("click UserProfileData.unlockItem");
		Assert.Contains ("status \"not enough Coins\"", Screen);
		Assert.False (GameConstants.isItemUnlocked ("Player14"));
		Assert.Equal (149, GameConstants.getCoins ());
		// The balance is set rather than added: had 150 been added to 149, the buy would leave
		// 149, not 0.
		GameConstants.updateCoins (150);
		Do ("click UserProfileData.unlockItem");
		Assert.True (GameConstants.isItemUnlocked ("Player14"));
		Assert.Equal (0, GameConstants.getCoins ());
		Assert.DoesNotContain ("locks2", Screen);
	}

	[Fact]
	public void HealthAndPowerStopAtTheirCaps () {
		GameConstants.updateCoins (1000);
		// Health starts 100 below 5000 and stamina 20 below 2000, so two clicks each must stop at
		// those caps.
		GameConstants.setHealth (12, 4900);
		GameConstants.setStamina (12, 1980);
		ToVersusMenu (3);
		Do ("click VersusMenuListener.addHealth", "click VersusMenuListener.addHealth", "click VersusMenuListener.addPower", "click VersusMenuListener.addPower");
		Assert.Equal (5000, GameConstants.getHealth (12));
		Assert.Equal (2000, GameConstants.getStamina (12));
		// The four clicks together cost 150 of the 1000 coins, even though each stat ends at its
		// cap.
		Assert.Equal (850, GameConstants.getCoins ());
		Assert.Contains ("ownhealth [1.00]", Screen);
		Assert.DoesNotContain ("CoinsAlertDialog", Screen);
	}

	[Fact]
	public void LadderSplitsKOFightLockedAndShowsTheWin () {
		// With two knockouts stored, slots 0 and 1 read K.O, slot 2 is the fight, and the rest
		// stay Locked.
		UFEGameConstants.setKnockoutMatchNumber (2);
		Do ("click MainMenuListener.GoToCareerModeScreen");
		Assert.Contains ("playerstatus0 \"K.O\"\n  playerstatus1 \"K.O\"\n  playerstatus2 \"Fight\"\n  playerstatus3 \"Locked\"\n  playerstatus4 \"Locked\"", Screen);
		Assert.Contains ("message \"Knockout all enemies.\"", Screen);
		UFEGameConstants.setKnockoutMatchNumber (5);
		// Leaving and reopening the career screen makes it read the new count of five, which shows
		// the win message.
		Do ("click SuddenDeathTournamentScript.backButtonClicked", "click MainMenuListener.GoToCareerModeScreen");
		Assert.Contains ("message \"Congratulations!!!\n You knocked out all rivals.\"", Screen);
	}

	[Fact]
	public void NextRivalSkipsOurOwnNumberAndFollowsRival11WithOurs () {
		GameConstants.saveCurrentPlayer (14);
		ToMapFight (2);
		Do ("win");
		Assert.Contains ("NextOpponent <CharacterAvatar/11>", Screen);
		// Level 1 with the enemy index stepped down sets up the second win, which must offer rival
		// 4.
		Do ("click UFEBridgeScript.GoToMapModeScreen", "click LevelsMap.SelectLevel 1", "click VersusMenuListener.changeEnemyIndexDown");
		ToFight ();
		Do ("win");
		Assert.Contains ("NextOpponent <CharacterAvatar/4>", Screen);
	}

	[Fact]
	public void MapEnemyFollowsTheLevelsLastDigit () {
		// Levels 23 and 20 end in different digits, so they must name different rivals.
		ToVersusMenu (23);
		Assert.Contains ("player2Name \"Chan\"", Screen);
		Assert.Contains ("enemyHealth [0.75]", Screen);
		Do ("click VersusMenuListener.backButtonClicked", "click LevelsMap.SelectLevel 20");
		Assert.Contains ("player2Name \"Bo\"", Screen);
	}

	[Fact]
	public void EmptyNameKeepsTheStoredOne () {
		PlayerPrefs.SetString ("playerName", "Sam");
		// The type step enters no text, so OK must keep "Sam".
		Do ("click MainMenuListener.editPlayerButtonClicked", "type UserProfileData.nameLabel", "click UserProfileData.okBtnClicked");
		Assert.Equal ("Sam", GameConstants.getPlayerName ());
	}

	[Fact]
	public void HomeIsIgnoredOnTheVersusMenu () {
		ToVersusMenu (3);
		// Home must leave the versus menu showing and open no main menu.
		Do ("click HeaderMenuListener.homeButtonClicked");
		Assert.Contains ("VersusMenu (VersusMenuListener)", Screen);
		Assert.DoesNotContain ("MainMenu (", Screen);
	}
}
