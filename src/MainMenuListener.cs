/*
 * Drives the main menu. Start resets the menu state and the game mode to versus, names character 0
 * after the stored player, tells the ad controller whether this is the first visit, refreshes the
 * header coins, spawns the current player's model in an idle pose and restarts the background
 * music. The button handlers set the game mode and CPU sides, instantiate the next menu (a prefab
 * held by BackgroundMusicController or one loaded from Resources), and then destroy this menu's
 * whole root object. Escape quits the application.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Assets.Plugins.SmartLevelsMap.Scripts;

public class MainMenuListener :MonoBehaviour {

	public GameObject Player;
	public GameObject PlayerPostion;
	public Toggle musicToggle;
	public Material bg;
	public Material ground;
	// Use this for initialization
	void Start () {





		Debug.Log ("adColonyAddID..............."+AdConstants.adColonyAddID);
		Debug.Log ("adColonyRewardedVideoID..............."+AdConstants.adColonyRewardedVideoID);
		Debug.Log ("admobBannerID..............."+AdConstants.admobBannerID);
		Debug.Log ("admobRewardedID..............."+AdConstants.admobRewardedID);

		UFEBridgeScript.state = UFEBridgeScript.MenuState.MAIN_MENU;
		UFE.gameMode = GameMode.VersusMode;
		UFE.config.characters [0].characterName = GameConstants.getTempPlayerName ();
		UFE.EnableCanvasScaler ();
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		MenuManager.subState = MenuManager.SubMenuState.MAIN_MENU;
		UFEBridgeScript.instance.HeaderMenu.SetActive (true);
		if (musicToggle != null) {
			musicToggle.isOn = !UFE.config.music;
		}

		GameObject UI = GameObject.FindGameObjectWithTag ("UI");
		if (UI != null) {
			// The first visit after launch sends OnBecomeActive and clears isfirstTime, so every
			// later return to the menu sends OnMainMenu instead.
			if (GameConstants.isfirstTime) {
				AdConstants.currentState = AdConstants.States.OnBecomeActive;
				GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ChangeState ();
				GameConstants.isfirstTime = false;
			} else {
				AdConstants.currentState = AdConstants.States.OnMainMenu;
				GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ChangeState ();
			}
		}

		if (GameObject.FindGameObjectWithTag ("Header") != null) {
			GameObject.FindGameObjectWithTag ("Header").GetComponent<HeaderMenuListener> ().updateCoins ();
		} 
		// Player prefabs are indexed by the current player minus 11, so current player 13 loads
		// "Players/2". The model is placed at the parent's origin and given the shared Karatte
		// animator controller.
		int num = GameConstants.getCurrentPlayer () - 11;
		Player = Instantiate (Resources.Load ("Players/" + num)) as GameObject;
		Player.transform.parent = PlayerPostion.transform;
		Player.transform.localPosition = new Vector3 (0, 0, 0);
		Player.transform.localScale = new Vector3 (240f, 240f, 240f);
		Animator anim = Player.GetComponent<Animator> ();
		anim.runtimeAnimatorController = Resources.Load ("Players/Karatte") as RuntimeAnimatorController;
		// Turns the model half around on the Y axis before playing the Idle state.
		Player.transform.localRotation = Quaternion.Euler (0f, 180f, 0f);
		anim.Play ("Idle");
		// The banner only shows when shouldBannerShowInMatch is 1 and the UI object exists.
		if (AdConstants.shouldBannerShowInMatch == 1 && UI != null) {
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController>().ShowBannerAd();
		}
		BackgroundMusicController.instance.gameObject.GetComponent<AudioSource> ().clip = BackgroundMusicController.instance.BMSound;
		BackgroundMusicController.instance.play ();
	}

	void OnEnable () {
		UFEBridgeScript.instance.setCameraToInitialPosition ();
	}

	void Update(){
		// Unity maps the Android back key to Escape, so pressing back on the main menu also quits.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit ();
		}
	}


	/// <summary>
	/// if the sound given is enable pass true or false
	/// </summary>
	public void SoundOnOff(bool Enalble)
	{
		// The argument is inverted because the toggle works as a mute. Start sets musicToggle.isOn
		// to the opposite of UFE.config.music, so isOn true turns both sound effects and music
		// off.
		Enalble =!Enalble;
		UFE.SetSoundFX(Enalble);
		UFE.SetMusic(Enalble);
		ControllerScript.toggleSoundOnOff(Enalble);

	}
	public void exitButton(){
		Application.Quit ();
	}

	public void quickStartButtonClicked(){
		UFEBridgeScript.state = UFEBridgeScript.MenuState.MAP_MENU;
		GameConstants.mode = GameConstants.GameMode.MAP;
		UFE.gameMode = GameMode.MapMode;
		// Player 1 is human and player 2 is CPU-controlled for the map run.
		UFE.SetCPU (1, false);
		UFE.SetCPU (2, true);
		if (BackgroundMusicController.instance.MapMenus != null) {
			Debug.Log ("///////////////1");
			Instantiate (BackgroundMusicController.instance.MapMenus);
		} else {
			Debug.Log ("///////////////2");
			Instantiate(Resources.Load("Menus/MapMenu"));
		}
		// Destroying the root removes the entire main menu hierarchy, not only this component's
		// object.
		Destroy (transform.root.gameObject);
	}
	/// <summary>
	/// starting the sudden death tournament.
	/// </summary>
	public void GoToCareerModeScreen (){

		// Same human-versus-CPU sides as the quick start, but in knockout mode with the tournament
		// menu.
		UFE.SetCPU (1, false);
		UFE.SetCPU (2, true);
		UFE.gameMode = GameMode.KnockoutMode;
		Instantiate (Resources.Load("Menus/SuddenDeathTournament"));
		Destroy (transform.root.gameObject);
	}

	public void editPlayerButtonClicked(){
		if (BackgroundMusicController.instance.PlayerProfileMenu != null) {
			
			Instantiate (BackgroundMusicController.instance.PlayerProfileMenu);
			
		} else {
			Instantiate(Resources.Load("Menus/PlayerProfileMenu"));
		}
		Destroy (transform.root.gameObject);
	}

	public void settingButtonClicked(){

		UFE.StartOptionsScreen ();//Activates the internal Unity Fighting Engine Options screen.
		Destroy( transform.root.gameObject);
	}
	public void clearAllClicked()
	{
		// Erases every key stored in PlayerPrefs for this app.
		PlayerPrefs.DeleteAll ();

	}

	public void RateUsButtonClicked(){
		// The store page address is built from AdConstants.packageName.
		Application.OpenURL ("https://play.google.com/store/apps/details?id="+AdConstants.packageName);
	}
	public void moreGames ()
	{

		Application.OpenURL (AdConstants.developerAccountLink);

	}


	public void YoutubeLink()
	{
		Application.OpenURL ("https://www.youtube.com/channel/example-channel");
	}
	/// <summary>
	/// Same rewarded-ad trigger as on the after-battle screen; it only acts when an object tagged
	/// "UI" exists.
	/// </summary>
	public void WatchVideoAdsClicked ()
	{
		GameObject UI = GameObject.FindGameObjectWithTag("UI");
		if (UI != null) {
			AdConstants.currentState = AdConstants.States.OnRewarded;
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ChangeState ();
		}
	}

}
