/*
 * Fills the knockout ladder screen from the saved knockout count. Each slot gets a character name,
 * a rank and a status of K.O, Fight or Locked. Start also points the bridge's enemyIndex at the
 * next rival and picks a message from it. The next button opens the versus menu or, at five or
 * more, a restart alert.
 */
using UnityEngine;
using UnityEngine.UI;

public class SuddenDeathTournamentScript : MonoBehaviour {
	public  GameObject[] locked;
	public  Text[] playerNames;
	public  Text[] playerRank;
	public  Text[] playerstatus;
	public  Text message;
	public  Text totalKOTeamsLabel;
	public  Font bloodyFonts;
	public  GameObject[] Players;
	public  GameObject nextBtn;

	
	// Use this for initialization
	void Start () {
		// enemyIndex is one past the knockout count, so a count of 2 gives enemyIndex 3.
		UFEBridgeScript.instance.enemyIndex =UFEGameConstants.getKnockoutMatchNumber() + 1 ;
		Debug.Log("asd:"+UFEBridgeScript.instance.enemyIndex);
		totalKOTeamsLabel.text = ""+UFEGameConstants.getKnockoutMatchNumber() ;
		// Slots are filled only when the count does not exceed the slot count; every text array is
		// indexed alongside Players, so each needs at least as many entries.
		if (UFEGameConstants.getKnockoutMatchNumber() <= Players.Length) {
			Debug.Log ( Players.Length);
			for (int i=0; i<=Players.Length-1; i++) {
				
				// Character 0 is skipped: slot i shows character i+1.
				playerNames [i].text = UFE.config.characters [i+1].characterName;
				// Ranks count down, so with 5 slots slot 0 shows 5 and slot 4 shows 1.
				playerRank [i].text = "" + (Players.Length - i);
			}
			
			for (int i=0; i<=Players.Length-1; i++) {
				if (UFEGameConstants.getKnockoutMatchNumber () >= 0) {
					// With a count of 2, slots 0 and 1 read K.O, slot 2 reads Fight and the rest
					// read Locked.
					if (i < UFEGameConstants.getKnockoutMatchNumber ()) {
						playerstatus [i].text = "K.O";
						playerstatus [i].fontSize = 25;
						playerstatus [i].color = Color.red;
						playerstatus [i].font = bloodyFonts;
					} else if (i == UFEGameConstants.getKnockoutMatchNumber ()) {
						playerstatus [i].fontSize = 20;
						playerstatus [i].color = Color.green;
						playerstatus [i].text = "Fight";
					} else {
						playerstatus [i].fontSize = 18;
						playerstatus [i].color = Color.gray;
						playerstatus [i].text = "Locked";
					}
				}
			}
		}
		// enemyIndex 6 means a count of 5; indexes below 6 show the default prompt, and 7 or more
		// show the knocked-out text.
		if (UFEBridgeScript.instance.enemyIndex == 6) {
			message.text = "Congratulations!!!\n You knocked out all rivals.";
		} else if (UFEBridgeScript.instance.enemyIndex < 7) {
			message.text = "Knockout all enemies.";
		}else{
			message.text = "You are knocked out !!!";
		}
		
		UFEBridgeScript.instance.HeaderMenu.SetActive (true);
		
	}
	// Update is called once per frame
	void Update () {
		
	}
	
	
	
	public void backButtonClicked()
	{
		UFEBridgeScript.state = UFEBridgeScript.MenuState.MAIN_MENU;
		Instantiate(Resources.Load("Menus/MainMenu"));
		Destroy(transform.root.gameObject);

	}

	
	public void nextButtonClicked()
	{
		Debug.Log("////nextButtonClicked");

		// A count below 5, the ladder's rivals, opens the versus menu. Five or more asks whether to restart.
		if(UFEGameConstants.getKnockoutMatchNumber () < 5){
			Debug.Log ("////nextButtonClicked1");
			Instantiate(Resources.Load("SubMenus/VersusMenu"));
			Destroy(transform.root.gameObject);
		}
		else{  Debug.Log("////nextButtonClicked2");
			// The confirm handler is subscribed before the dialog is created, so confirming runs
			// the reset below.
			AlertDialogManager.AlertDialogConfirmButtonClicked += this.AlertDialogConfirmButtonClicked;
			AlertDialogManager.descriptionText ="you knockout all enemies, want to play again?";
			AlertDialogManager.enableCloseButton = true;
			AlertDialogManager.shouldShowCoinWidget = false;
			Instantiate(Resources.Load("SubMenus/AlertDialog"));
		}
		
	}
	
	void AlertDialogConfirmButtonClicked(){		
		// The count is cleared first, so the ladder reopens with slot 0 on Fight.
		UFEGameConstants.setKnockoutMatchNumber (0);
		restartSuddenDeathTournament();		
	}
	
	private void restartSuddenDeathTournament(){
		UFEBridgeScript.instance.mainMenuCalled();
		Destroy(transform.root.gameObject);
	}
}
