/*
 * Stands in for the Unity editor and player for this game. Build fills UFE's config with 24
 * characters, registers the menu and model prefabs under Resources as builders that each make a
 * fresh, filled object, then registers BuildScene as the main menu scene and loads it. Do runs one
 * typed command: it acts on the newest active component of a named class, or it moves the stub's
 * frame loop on. Screen prints the tree of active objects. Fill and Blank give each component a
 * child or a clip for its public fields, so scripts find their references set before Awake.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Assets.Plugins.SmartLevelsMap.Scripts;

/// <summary>
/// The host's part that Unity plays for the game: UFE's config, the scene and the prefabs under
/// Resources, and the player's input as typed commands.
/// </summary>
public static class Host {

	/// <summary>Registers the config, prefabs and scene, loads the scene and runs its first frame.</summary>
	public static void Build () {
		// Kept objects are cleared too. The list is copied first because each Destroy removes its
		// object from GameObject.all at once.
		foreach (var g in GameObject.all.ToList ()) UnityEngine.Object.Destroy (g);
		UFE.config = new UFEConfig ();
		// Character 0 is the player, 1 to 11 are the rivals that enemyIndex steps through, and 12
		// to 23 are the fighters stored as id n+11. Life is 1000 + 100 × (i % 12), so character 13
		// has 1100 and character 12 has 1000.
		UFE.config.characters = Enumerable.Range (0, 24).Select (i => new CharacterInfoEditor.CharacterInfo {
			characterName = i == 0 ? "Player" : i < 12 ? Rivals [i - 1] : "Fighter " + (i - 11),
			lifePoints = 1000 + 100 * (i % 12), maxGaugePoints = 1000 }).ToArray ();
		Prefab<MainMenuListener> ("Menus/MainMenu");
		Prefab<UserProfileData> ("Menus/PlayerProfileMenu", 12);
		Prefab<SuddenDeathTournamentScript> ("Menus/SuddenDeathTournament", 5);
		Prefab<LevelsMap> ("Menus/MapMenu");
		Prefab<VersusMenuListener> ("SubMenus/VersusMenu");
		// Fill names each label after its field, so player1Name ends up under a new child named
		// player1NamePanel.
		Prefab<WarmUpPlayersMenuListener> ("SubMenus/WarmUpPlayersMenu", 0, menu => {
			// Each name label sits on a panel of its own, which the warm-up shows and hides.
			foreach (var label in new [] { menu.player1Name, menu.player2Name })
				label.transform.parent = Child (menu, label.name + "Panel").transform;
		});
		Prefab<CoinsAlertDialog> ("SubMenus/CoinsAlertDialog");
		Prefab<AlertDialogManager> ("SubMenus/AlertDialog");
		Prefab<KnockoutSummaryManager> ("SubMenus/KnockoutEndSummary", 0, summary => summary.gameObject.AddComponent<TimeToLive> ().LifeTime = 3);
		Prefab<DefaultVersusModeScreen> ("UFE/VersusModeScreen", 0, screen => Child (screen, "FightButton").AddComponent<Button> ());
		Prefab<DefaultVersusModeAfterBattleScreen> ("UFE/VersusModeAfterBattleScreen", 0, screen => {
			foreach (var button in new [] { screen.nextBattleButton, screen.repeatBattleButton, screen.mainMenuButton })
				button.transform.parent = screen.MainButtons.transform;
		});
		Resources.Register ("UFE/OptionsScreen", () => new GameObject ("OptionsScreen"));
		// Players/1 to 12 serve both the rivals' enemyIndex 1 to 11 and a stored fighter id minus
		// 11, which gives 1 for the default id 12.
		for (int i = 1; i <= 12; i++) Prefab<Animator> ("Players/" + i, 0, model => Child (model, "mixamorig:Spine"));
		// foreach gives each lambda its own stage, so Patch/Stage3 builds an object named Stage3.
		foreach (var stage in new [] { "Stage1", "Stage2", "Stage3", "Stage4" }) Resources.Register ("Patch/" + stage, () => new GameObject (stage) { tag = "Stage" });
		Resources.Register ("Players/Karatte", new RuntimeAnimatorController ());
		// These are the templates that Register keeps out of GameObject.all. Each Instantiate of
		// one calls its builder for a fresh copy.
		UFE.config.mainMenuScreen = Resources.Load<GameObject> ("Menus/MainMenu");
		UFE.config.optionsScreen = Resources.Load<GameObject> ("UFE/OptionsScreen");
		UFE.config.versusModeScreen = Resources.Load<GameObject> ("UFE/VersusModeScreen");
		UFE.config.versusModeAfterBattleScreen = Resources.Load<GameObject> ("UFE/VersusModeAfterBattleScreen");
		SceneManager.scenes [ControllerScript.mainMenuScene] = BuildScene;
		SceneManager.LoadScene (ControllerScript.mainMenuScene);
		Frames ();
	}

	// Two frames after an action: what it opened has started by the next command.
	static void Frames () {
		// With Time.deltaTime at 0.02, this is exactly two Steps. A component created by the
		// command gets Start and an Update, and a zero-second timer set in the first frame runs in
		// the second.
		Loop.Run (0.04f);
	}

	static readonly string [] Rivals = { "Akira", "Bo", "Chan", "Dara", "Emil", "Farid", "Goro", "Hana", "Ivan", "Jiro", "Kai" };

	/// <summary>The game's scene; objects are built inactive and woken in order once their fields are set.</summary>
	static void BuildScene () {
		// Every object is built inactive, so no Awake runs before the fields below are set.
		var ui = Named ("UI", "UI") ();
		ui.AddComponent<AdController> ();
		var camera = Named ("Main Camera", "MainCamera") ();
		camera.transform.position = new Vector3 (0, 5, -20);
		camera.AddComponent<Camera> ();
		camera.AddComponent<CutSceneCamera> ().enabled = false;
		var header = Named ("Header", "Header") ();
		Fill (header.AddComponent<HeaderMenuListener> ());
		var music = Named ("Music") ();
		music.AddComponent<AudioSource> ();
		var musicController = music.AddComponent<BackgroundMusicController> ();
		musicController.BMSound = new AudioClip { name = "BMSound" };
		musicController.CrowedSound = new AudioClip { name = "CrowedSound" };
		var effects = Named ("InGameEffects") ();
		var overlays = Fill (effects.AddComponent<InGameEffectsMenuManager> ());
		// These are turned off while their parent is still inactive, so activating InGameEffects
		// later skips them.
		foreach (var overlay in new [] { overlays.ownPlayerBlood, overlays.opponentPlayerBlood, overlays.ownPlayerLowPowerBlood }) overlay.SetActive (false);
		var menuPlayer = Named ("MenuPlayer") ();
		Fill (menuPlayer.AddComponent<MenuPlayerController> ());
		var tournament = Named ("TournamentManager") ();
		tournament.AddComponent<TorunametManagerScript> ();
		var bridge = Named ("UFEBridge") ();
		bridge.AddComponent<UFEBridgeScript> ().HeaderMenu = header;
		// Order matters here: Activate runs Awake as it goes, and UFEBridgeScript.Awake finds the
		// camera by tag, which matches only active objects, so the camera comes before the bridge.
		foreach (var g in new [] { ui, camera, header, music, effects, menuPlayer, tournament, bridge }) g.SetActive (true);
	}

	/// <summary>A builder of an inactive object with that name and tag.</summary>
	public static Func<GameObject> Named (string name, string tag = "Untagged") {
		return () => {
			var g = new GameObject (name) { tag = tag };
			g.SetActive (false);
			return g;
		};
	}

	static GameObject Child (Component owner, string name) {
		var child = new GameObject (name);
		child.transform.parent = owner.transform;
		return child;
	}

	/// <summary>A prefab: a fresh object with the component, its fields filled, then activated.</summary>
	static void Prefab<T> (string path, int arraySize = 0, Action<T> setup = null) where T : Component, new() {
		Resources.Register (path, () => {
			// The object is named after the last part of the path, so Menus/MainMenu builds
			// MainMenu. It stays inactive through Fill and setup, so Awake sees everything in
			// place.
			var g = Named (path.Substring (path.LastIndexOf ('/') + 1)) ();
			var component = Fill (g.AddComponent<T> (), arraySize);
			setup?.Invoke (component);
			g.SetActive (true);
			return g;
		});
	}

	/// <summary>Fills each public field the component's class declares with a blank child (or a blank clip).</summary>
	public static T Fill<T> (T component, int arraySize = 0) where T : Component {
		foreach (var field in component.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
			var type = field.FieldType.IsArray ? field.FieldType.GetElementType () : field.FieldType;
			if (!typeof (GameObject).IsAssignableFrom (type) && !typeof (Component).IsAssignableFrom (type) && type != typeof (AudioClip)) continue;
			// A plain field is filled through a one-element array. An array field gets arraySize
			// elements named after the field plus an index, so arraySize 5 on a field x gives x0
			// to x4, and 0 gives an empty array.
			var values = Array.CreateInstance (type, field.FieldType.IsArray ? arraySize : 1);
			for (int i = 0; i < values.Length; i++)
				values.SetValue (Blank (component, type, field.FieldType.IsArray ? field.Name + i : field.Name), i);
			field.SetValue (component, field.FieldType.IsArray ? values : values.GetValue (0));
		}
		return component;
	}

	static object Blank (Component owner, Type type, string name) {
		if (type == typeof (AudioClip)) return new AudioClip { name = name };
		var child = Child (owner, name);
		if (type == typeof (GameObject)) return child;
		if (type == typeof (Button)) child.AddComponent<Animator> ();
		// A Transform field gets the child's own Transform. Any other component type is known only
		// at run time, so AddComponent is called through reflection.
		return type == typeof (Transform) ? child.transform : typeof (GameObject).GetMethod ("AddComponent").MakeGenericMethod (type).Invoke (child, null);
	}

	/// <summary>The newest live, active component of the class with that name.</summary>
	static Component Find (string className) {
		// GameObject.all is oldest first, so reversing it prefers the newest object. Components
		// match by class name alone, and null comes back when none matches.
		return GameObject.all.AsEnumerable ().Reverse ().Where (g => g.activeInHierarchy)
			.SelectMany (g => g.GetComponents<Component> ()).FirstOrDefault (c => c.GetType ().Name == className);
	}

	/// <summary>Runs one command: click, type, key, wait, win or lose.</summary>
	public static void Do (string line) {
		// A line splits into at most three parts: the command, a Class.member target, and the rest
		// with its spaces kept. The line must hold at least one word.
		var words = line.Trim ().Split (' ', 3, StringSplitOptions.RemoveEmptyEntries);
		var target = words.Length > 1 ? words [1].Split ('.') : new string [0];
		var component = target.Length == 2 ? Find (target [0]) : null;
		switch (words [0]) {
		case "click":
			var method = component?.GetType ().GetMethod (target [1]);
			if (method == null) { Console.WriteLine ("nothing to click: " + words [1]); return; }
			// Every parameter is built from the same third word, or from an empty string when
			// there is none.
			var arguments = method.GetParameters ().Select (p => Argument (p.ParameterType, words.Length > 2 ? words [2] : "")).ToArray ();
			try {
				method.Invoke (component, arguments);
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException);
			}
			foreach (var pressed in arguments.OfType<GameObject> ()) UnityEngine.Object.Destroy (pressed);
			Frames ();
			break;
		case "type":
			if (!(component?.GetType ().GetField (target [1])?.GetValue (component) is Text text)) { Console.WriteLine ("nothing to type in: " + words [1]); return; }
			text.text = words.Length > 2 ? words [2] : "";
			break;
		case "key":
			// The key is down for the next Step only, because each Step clears the pressed keys at
			// its end.
			Input.Press (Enum.Parse<KeyCode> (words [1]));
			Frames ();
			break;
		case "wait":
			// The invariant culture makes "1.5" parse the same under any system locale.
			Loop.Run (float.Parse (words [1], System.Globalization.CultureInfo.InvariantCulture));
			break;
		case "win":
		case "lose":
			UFE.EndFight (words [0] == "win", words.Length > 1 ? int.Parse (words [1]) : 1);
			Frames ();
			break;
		default:
			Console.WriteLine ("unknown command: " + line);
			break;
		}
	}

	static object Argument (Type type, string word) {
		if (type == typeof (GameObject)) return new GameObject (word);   // the pressed button, named as the fighter number
		return type == typeof (bool) ? bool.Parse (word) : int.Parse (word);
	}

	/// <summary>The tree of active objects, each with what it shows.</summary>
	public static string Screen () {
		var screen = new StringBuilder ("--- screen ---\n");
		foreach (var root in GameObject.all.Where (g => g.transform.parent == null && g.activeSelf)) Show (root.transform, "", screen);
		return screen.ToString ();
	}

	static void Show (Transform t, string indent, StringBuilder screen) {
		screen.Append (indent + t.name);
		// Only Behaviours are listed, so Transforms never show. A Slider at 0.5 shows [0.50], a
		// Toggle shows [x] or [ ], and any other Behaviour shows its class name in parentheses.
		foreach (var c in t.gameObject.GetComponents<Behaviour> ()) screen.Append (c switch {
			Text text => " \"" + text.text + "\"",
			Slider slider => $" [{slider.value:0.00}]",
			Image image => " <" + image.sprite?.name + ">",
			Toggle toggle => toggle.isOn ? " [x]" : " [ ]",
			_ => " (" + c.GetType ().Name + ")" });
		screen.AppendLine ();
		// Each level of children is indented two more spaces. An inactive child is left out along
		// with everything under it.
		foreach (var child in Enumerable.Range (0, t.childCount).Select (t.GetChild).Where (c => c.gameObject.activeSelf)) Show (child, indent + "  ", screen);
	}
}
