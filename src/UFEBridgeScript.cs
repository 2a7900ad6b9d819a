using UnityEngine;
using Assets.Plugins.SmartLevelsMap.Scripts;

/// <summary>
/// The scene's bridge between the menus and UFE: it opens the menus, places the fighters' models
/// and keeps the result of the last fight.
/// </summary>
public class UFEBridgeScript : MenuManager {

	public static UFEBridgeScript instance;
	public GameObject HeaderMenu;
	public int enemyIndex = 1;
	public string enemyName;
	public string winnerName;
	public string looserName;
	// "me" when player 1 won the last fight.
	public string Category;
	private Vector3 cameraPosition;
	private Quaternion cameraRotation;

	void Awake () {
		instance = this;
		Transform mainCamera = GameObject.FindGameObjectWithTag ("MainCamera").transform;
		cameraPosition = mainCamera.position;
		cameraRotation = mainCamera.rotation;
		UFE.OnGameEnds += OnGameEnds;
		LevelsMap.LevelSelected += OnLevelSelected;
	}

	void OnDestroy () {
		UFE.OnGameEnds -= OnGameEnds;
		LevelsMap.LevelSelected -= OnLevelSelected;
	}

	void Start () {
		mainMenuCalled ();
	}

	void OnGameEnds (CharacterInfoEditor.CharacterInfo winner, CharacterInfoEditor.CharacterInfo looser) {
		winnerName = winner.characterName;
		looserName = looser.characterName;
		Category = winner == UFE.config.player1Character ? "me" : "enemy";
	}

	// A level picked on the map opens the versus menu in place of the map.
	void OnLevelSelected (object sender, LevelReachedEventArgs e) {
		GameConstants.MapLevelNo = e.Number;
		Instantiate (Resources.Load ("SubMenus/VersusMenu"));
		Destroy (((LevelsMap)sender).transform.root.gameObject);
	}

	// Replaces the model with this tag by the prefab Players/number.
	private void placeModel (int number, string tag) {
		Destroy (GameObject.FindGameObjectWithTag (tag));
		GameObject model = Instantiate (Resources.Load ("Players/" + number)) as GameObject;
		model.tag = tag;
	}

	public void selectMyPlayer () {
		UFE.config.player1Character = UFE.config.characters [GameConstants.getCurrentPlayer ()];
		placeModel (GameConstants.getCurrentPlayer () - 11, "Player1");
	}

	public void InstantiateEnemy () {
		selectEnemy ();
		enemyName = UFE.config.player2Character.characterName;
		placeModel (enemyIndex, "Player2");
	}

	public void selectEnemy () {
		UFE.config.player2Character = UFE.config.characters [enemyIndex];
	}

	// The rivals are characters 1 to 11; stepping past either end wraps around.
	public void enemyChangeIndexUp () {
		enemyIndex = enemyIndex % 11 + 1;
		InstantiateEnemy ();
	}

	public void enemyChangeIndexDown () {
		enemyIndex = (enemyIndex + 9) % 11 + 1;
		InstantiateEnemy ();
	}

	public void setCameraToInitialPosition () {
		Transform mainCamera = GameObject.FindGameObjectWithTag ("MainCamera").transform;
		mainCamera.position = cameraPosition;
		mainCamera.rotation = cameraRotation;
	}

	public void mainMenuCalled () {
		UFE.CloseCurrentScreen ();
		Instantiate (Resources.Load ("Menus/MainMenu"));
	}

	public void GoToKnockoutModeScreen () {
		UFE.CloseCurrentScreen ();
		Instantiate (Resources.Load ("Menus/SuddenDeathTournament"));
	}

	// Opens the map as MainMenuListener.quickStartButtonClicked does, with the header the warm-up hid.
	public void GoToMapModeScreen () {
		UFE.CloseCurrentScreen ();
		state = MenuState.MAP_MENU;
		GameConstants.mode = GameConstants.GameMode.MAP;
		UFE.gameMode = GameMode.MapMode;
		UFE.SetCPU (1, false);
		UFE.SetCPU (2, true);
		HeaderMenu.SetActive (true);
		if (BackgroundMusicController.instance.MapMenus != null) {
			Instantiate (BackgroundMusicController.instance.MapMenus);
		} else {
			Instantiate (Resources.Load ("Menus/MapMenu"));
		}
	}

	public void fightMenuCalled () {
		state = MenuState.FIGHT_MENU;
		UFE.StartVersusModeScreen ();
	}
}
