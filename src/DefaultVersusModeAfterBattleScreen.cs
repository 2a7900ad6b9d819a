/*
 * Shows the result panel after a match. It hides the battle HUD and touch controls, fills a
 * progress slider before revealing the buttons, and then sets the message, coin reward and
 * next-opponent avatar by game mode and by whether the bridge's category is "me". In knockout mode
 * a loss resets the match counter, a win adds 20 coins and advances it, and enemy index 5 ends the
 * run with a winner summary. In map mode a win completes the level with stars and random coins.
 * Awake starts the slider coroutine, Start picks the outcome, and OnShow plays the music and the
 * load sound.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Assets.Plugins.SmartLevelsMap.Scripts;

public class DefaultVersusModeAfterBattleScreen : VersusModeAfterBattleScreen {

	public AudioClip onLoadSound;
	public AudioClip music;
	public AudioClip selectSound;
	public AudioClip cancelSound;
	public AudioClip moveCursorSound;
	public Slider SliderBar;
	/// <summary>
	/// Star count passed to LevelsMap.CompleteLevel; it is only set in the map-mode win branch.
	/// </summary>
	private int stars;
	public Text instruction;
	public Text coinLabel;
	public GameObject replayButton;
	public GameObject MainButtons;
	public bool stopPreviousSoundEffectsOnLoad;
	/// <summary>
	/// Seconds that UFE.DelayLocalAction waits before starting both the music and the load sound in
	/// OnShow.
	/// </summary>
	public float delayBeforePlayingMusic = 0.1f;
    public GameObject nextBattleButton;
    public GameObject repeatBattleButton;
    public GameObject mainMenuButton;
    public Image NextOpponent;
    /// <summary>
    /// Avatar index shown for the next opponent, derived from the bridge's enemyIndex in Start.
    /// </summary>
    public int PLayerNumber;
	/// <summary>
	/// Index of the local player's own character, GameConstants.getCurrentPlayer() minus 11, so the
	/// next-opponent step can skip it.
	/// </summary>
	public int OurPLayerNumber;

	// FixedUpdate is called once per cycle before the engine updates the physics (this method is totally independent from the render)
	public override void DoFixedUpdate () {
		base.DoFixedUpdate();

		// The method below takes care of the navigation system and it's built to adpat regardless of using joystick, button, arrows or a mixture of them
		// (for example: joystick + buttons + arrows or joystick + H/V arrows + D PAD arrow or a totally customized method of your choice)
		this.DefaultNavigationSystem(moveCursorSound, selectSound, cancelSound, GoToMainMenu);
	}

	void Awake() {
		// The replay button is only visible when EveryPlay video is supported, and the main
		// buttons stay hidden until INITSliders has filled the slider.
		if (GameConstants.isEveryPlayVideoSupported) {
			replayButton.SetActive (true);
		} else {

			replayButton.SetActive (false);
		}
		MainButtons.SetActive (false);
		StartCoroutine ("INITSliders");

	}
	/// <summary>
	/// Fills SliderBar from 0 to 1 in 0.01 steps with a 0.005 s wait between steps, so the bar
	/// animates over about a hundred frames or more. Once the value reaches 1 it reveals
	/// MainButtons, hides the slider and, if an object tagged "UI" exists, switches the ad
	/// controller to the game-over state.
	/// </summary>
	public IEnumerator INITSliders()
	{
		GameObject UI = GameObject.FindGameObjectWithTag ("UI");
		// A zero-second wait pushes the start of the fill to the next frame.
		yield return new WaitForSeconds (0);
		//i is percentage of slider value
		for (float i = 0; i <= 1.01f; i = i + 0.01f) {
			
			SliderBar.value = i;
			yield return new WaitForSeconds (0.005f);
			if (SliderBar.value >= 1) {
				
				MainButtons.SetActive (true);
				SliderBar.gameObject.SetActive (false);
				// The UI object is looked up once before the loop; if it is missing, no ad state
				// change happens.
				if (UI != null) {
					AdConstants.currentState = AdConstants.States.OnGameOver;
					GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ChangeState ();
				}
			}
		}

	}
	void Start () {
		
		UFE.DisableCanvasScaler();
		// The rating dialog only appears for users who have not rated the app, and only after a
		// "me" result.
		if (!ControllerScript.hasUserRatedApp ()) {
			if (UFEBridgeScript.instance.Category == "me") {
				Instantiate (Resources.Load ("SubMenus/5StarRatingDialog"));
			}
		}
	
				
		// Disables the touch controller and deactivates the HUD and controller objects, so none of
		// them stays over the result panel.
		if (GameObject.FindGameObjectWithTag ("HUD") != null) {
			GameObject.FindGameObjectWithTag ("HUD").SetActive (false);
		}
		if (GameObject.FindGameObjectWithTag ("GameController") != null) {
			GameObject.FindGameObjectWithTag ("GameController").GetComponent<TouchController> ().enabled = false;
			GameObject.FindGameObjectWithTag ("GameController").SetActive (false);
		}
			
		if (UFE.gameMode == GameMode.KnockoutMode) {
			if (UFEBridgeScript.instance.Category != "me") {
				
				// A knockout loss shows the knocked-out summary, hides both battle buttons and
				// resets the knockout match number to 0.
				instruction.text = "you are knocked out !!! better luck next time";
				KnockoutSummaryManager.descriptionText = "KNOCKED OUT !!!";
				coinLabel.text =  "0";
				PLayerNumber = UFEBridgeScript.instance.enemyIndex;
				NextOpponent.sprite = Resources.Load<Sprite>("CharacterAvatar/" + PLayerNumber);
				Instantiate (Resources.Load("SubMenus/KnockoutEndSummary"));
				nextBattleButton.SetActive (false);
				repeatBattleButton.SetActive (false);
				UFEGameConstants.setKnockoutMatchNumber (0);
			} else if (UFEBridgeScript.instance.enemyIndex != 5) {
				instruction.text = "Great !!! you kick out " + UFEBridgeScript.instance.looserName;
				GameConstants.updateCoins (GameConstants.getCoins () + 20);
				// Picks the next opponent's avatar. An enemyIndex of 11 is first replaced by the
				// player's own index, then one is added, and a result equal to the player's own
				// index becomes 11. Example: current player 13 gives OurPLayerNumber 2, so
				// enemyIndex 1 becomes 2, which equals ours and shows 11, while enemyIndex 11
				// becomes 2 and then 3.
				OurPLayerNumber = (GameConstants.getCurrentPlayer()-11);
				PLayerNumber = UFEBridgeScript.instance.enemyIndex;
				Debug.Log ("number issss before logics   " + PLayerNumber);
				if (PLayerNumber == 11) {
					PLayerNumber = OurPLayerNumber;

				}
				PLayerNumber = PLayerNumber + 1;
				if (PLayerNumber == OurPLayerNumber) {
					PLayerNumber = 11;
				}
				Debug.Log ("number issss after logics  " + PLayerNumber);
				NextOpponent.sprite = Resources.Load<Sprite>("CharacterAvatar/" + PLayerNumber);
				coinLabel.text = "" + 20;
				UFEGameConstants.setKnockoutMatchNumber (UFEGameConstants.getKnockoutMatchNumber () + 1);
				nextBattleButton.SetActive (true);
			} else {
				instruction.text = "Congratulations, you kicked out all your enemies !!!";
				KnockoutSummaryManager.descriptionText = "WINNER !!!";
				Instantiate (Resources.Load("SubMenus/KnockoutEndSummary"));
				UFEGameConstants.setKnockoutMatchNumber (UFEGameConstants.getKnockoutMatchNumber () + 1);
				nextBattleButton.SetActive (false);
			}
		} else if (UFE.gameMode == GameMode.MapMode) {
			nextBattleButton.SetActive (true);
			if (UFEBridgeScript.instance.Category == ("me")) {
				
				// Random.Range with int bounds excludes the upper bound, so a win reached in round
				// 3 gives 1 or 2 stars and any other round gives 3.
				if (UFE.config.currentRound == 3) {
					stars = UnityEngine.Random.Range (1, 3);
				} else {
					stars = 3;
				}
				LevelsMap.CompleteLevel (GameConstants.MapLevelNo, stars);
				instruction.text = "Level - " + GameConstants.MapLevelNo + " cleared";
				// Coins are 10 or 20 times the map level; level 4 yields 40 or 80.
				int coins = UnityEngine.Random.Range (1, 3) * 10 * GameConstants.MapLevelNo;
				GameConstants.updateCoins (GameConstants.getCoins () + coins);
				coinLabel.text = "" + coins;
				Instantiate (Resources.Load("SubMenus/UnlockCharacterReward"));
				// Same next-opponent step as the knockout win branch above.
				OurPLayerNumber = (GameConstants.getCurrentPlayer()-11);
				PLayerNumber = UFEBridgeScript.instance.enemyIndex;
				Debug.Log ("number issss before logics   " + PLayerNumber);
				if (PLayerNumber == 11) {
					PLayerNumber = OurPLayerNumber;

				}
				PLayerNumber = PLayerNumber + 1;
				if (PLayerNumber == OurPLayerNumber)
						{
					    PLayerNumber = 11;
						}
				Debug.Log ("number issss after logics  " + PLayerNumber);
				NextOpponent.sprite = Resources.Load<Sprite>("CharacterAvatar/" + PLayerNumber);

			} else {

				// A lost map level shows the current enemy's avatar unchanged and awards no coins.
				instruction.text = "Level-" + GameConstants.MapLevelNo + " failed";
				PLayerNumber = UFEBridgeScript.instance.enemyIndex;
				NextOpponent.sprite = Resources.Load<Sprite>("CharacterAvatar/" + PLayerNumber);
			
				coinLabel.text = "0";
            }
		} else {
			
			// Versus mode offers only a repeat, and the message depends on whether the bridge's
			// winner name matches the stored player name.
			nextBattleButton.SetActive (false);
			repeatBattleButton.SetActive (true);
            if (UFEBridgeScript.instance.winnerName == GameConstants.getTempPlayerName()) {
                instruction.text = "Welldone, you just smashed " + UFEBridgeScript.instance.looserName;
            } else {
                instruction.text = "Oh looser, Better luck next time";
            }
		}



	}

	public override void OnShow () {
		base.OnShow();

		if (music != null) {
			UFE.DelayLocalAction (delegate {
				UFE.PlayMusic (music);
			}, delayBeforePlayingMusic);
		}
			
		// The stop runs at once while the load sound is delayed, so the new sound is not cut off
		// by it.
		if (stopPreviousSoundEffectsOnLoad) {
			UFE.StopSounds();
		}
				
		if (onLoadSound != null) {
			UFE.DelayLocalAction (delegate {

				UFE.PlaySound (onLoadSound);

			}, delayBeforePlayingMusic);
                
		}
	}
	/// <summary>
	/// Switches the ad controller to its rewarded state when an object tagged "UI" exists, and does
	/// nothing otherwise.
	/// </summary>
	public void WatchVideoAdsClicked ()
	{
		Debug.Log ("Watch Video Ad");
		GameObject UI = GameObject.FindGameObjectWithTag("UI");
		if (UI != null) {
			AdConstants.currentState = AdConstants.States.OnRewarded;
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ChangeState ();
		} 
	}
	public void viewLastRecording(){
	}
}
