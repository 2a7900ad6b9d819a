/*
 * Drives the menu header: it shows the coin balance, player name and avatar from GameConstants,
 * and sends header buttons to sub-menus, the main menu scene or the ad controller. Start loads the
 * selected team into ControllerScript.team1 and copies the player name into the character config
 * and the tempPlayerName preference. updateCoins replays a bounce on the coin label whenever the
 * balance changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeaderMenuListener : MonoBehaviour {
	
	public  Text coinsLabel ;
	public  Text playerName;
	int PLayerAvatarNumber;
	public static HeaderMenuListener Share ;
	public  Image PlayerAvatar;

	void Awake(){
		// Share points at whichever header woke last; UserProfileData calls Share.ChangeAvatar
		// without a null check, so a header must already be awake.
		Share = this;
	}

	// Use this for initialization
	void Start () {
		GameConstants.loadMySelectedTeam();
		ControllerScript.team1 = GameConstants.mySelectedTeam;
		updateCoins();
		coinsLabel.text = "" + GameConstants.getCoins();
		playerName.text = GameConstants.getPlayerName();
		UFE.config.characters [GameConstants.getCurrentPlayer ()].characterName = playerName.text;
		PlayerPrefs.SetString ("tempPlayerName", playerName.text);
		ChangeAvatar ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	
	public void ChangeAvatar(){
		// Avatar sprites are numbered by the current player minus 11: player 12 loads
		// CharacterAvatar/1.
		PLayerAvatarNumber = GameConstants.getCurrentPlayer ()-11;
		Debug.Log ("number issss "+PLayerAvatarNumber);
		PlayerAvatar.sprite =  Resources.Load<Sprite> ("CharacterAvatar/"+PLayerAvatarNumber);
	}
	
	public void updateCoins(){
		// ScaleFrom grows the label from zero with a bounce over 0.6 s, and the following ScaleTo
		// settles it at 1; ignoretimescale keeps both running while time is scaled to zero.
		iTween.ScaleFrom(coinsLabel.gameObject,iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.6f, "ignoretimescale", true, "EaseType", "easeOutBounce"));
		iTween.ScaleTo(coinsLabel.gameObject,iTween.Hash("x", 1, "y", 1, "z", 1, "Time", 0.2f, "ignoretimescale", true, "EaseType", "easeOutBounce", "delay", 0.05f));
		coinsLabel.text = "" + GameConstants.getCoins();
		playerName.text = GameConstants.getPlayerName();
		
		UFE.config.characters [GameConstants.getCurrentPlayer ()].characterName = playerName.text;
	}
	
	
	public void settingsButtonClicked(){
		Instantiate(Resources.Load("SubMenus/SettingsMenu"));
	}
	
	
	public void addCoinsButtonClicked(){
		// Adds a flat 100 coins, then refreshes the header so the new balance animates in.
		GameConstants.updateCoins (GameConstants.getCoins() + 100);
		updateCoins();
	}
	
	
	public void updateProfileButtonClicked(){
		Instantiate(Resources.Load("Menus/PlayerProfileMenu"));
	}
	
	public void homeButtonClicked(){

		// Home does nothing while the versus or post-custom menus are showing; otherwise it sets
		// the menu state before loading the main menu scene.
		if (MenuManager.state != MenuManager.MenuState.VERSUS_MENU && MenuManager.state != MenuManager.MenuState.PLAYER_POSTCUSTOM_MENU) {
			MenuManager.state = MenuManager.MenuState.MAIN_MENU;
			ControllerScript.LoadMainMenuScene ();
		}
	}
	
	public void enableHomeButton(){
	}
	
	public void disableHomeButton(){
	}
	
	public void enableSettingButton() {
		
	}
	
	public void disableSettingButton() {
		
	}

	public void moreGamesButtonClicked (){
		
		GameObject UI = GameObject.FindGameObjectWithTag("UI");
		if(UI != null){
			// The rewarded state is set before ChangeState so the ad controller acts on it; with
			// no object tagged UI the click does nothing.
			AdConstants.currentState = AdConstants.States.OnRewarded;
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
		}
		
	}
	
	public void WatchVideoAdsClicked(){

		GameObject UI = GameObject.FindGameObjectWithTag("UI");
		if(UI != null){
			AdConstants.currentState = AdConstants.States.OnRewarded;
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
		}

	}
}
