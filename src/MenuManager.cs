using UnityEngine;

/// <summary>
/// The menu the player is on. UFEBridgeScript derives from it, so UFEBridgeScript.state and
/// MenuManager.state are one field.
/// </summary>
public class MenuManager : MonoBehaviour {

	public enum MenuState {MAIN_MENU, FIGHT_MENU, VERSUS_MENU, MAP_MENU, PLAYER_POSTCUSTOM_MENU}
	public enum SubMenuState {MAIN_MENU}
	public static MenuState state;
	public static SubMenuState subState;
}
