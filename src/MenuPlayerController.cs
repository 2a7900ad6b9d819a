/*
 * Each frame, hides the menu player while the bridge state is fight or versus menu, and shows it
 * in any other state.
 */
using UnityEngine;

public class MenuPlayerController : MonoBehaviour {

    public GameObject player;

	void Start () {
	
	}
	
	void Update () {
        if (UFEBridgeScript.state == UFEBridgeScript.MenuState.FIGHT_MENU || UFEBridgeScript.state == UFEBridgeScript.MenuState.VERSUS_MENU)
        {
            player.SetActive(false);
        }
        else
        {
            player.SetActive(true);
        }
	}
}
