/*
 * Builds the pre-fight screen. Awake picks the enemy index from the game mode and rebuilds both
 * fighters through UFEBridgeScript. It then scales the enemy's life by map level or knockout
 * round, and fills four sliders where 5000 life points or 2000 gauge points count as a full bar.
 * The buttons leave to the mode's menu, open the warm-up menu, cycle the enemy, or spend coins to
 * raise the player's stored health or stamina.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Timers;

public class VersusMenuListener : MonoBehaviour
{
    public Text player1Name;
    public Text player2Name;
    public GameObject instruction;
    public Text instructionText;

    public CharacterInfoEditor.CharacterInfo myInfo;

    public Slider ownhealth;
    public Slider enemyHealth; 

    public Slider ownGauge;
    public Slider enemyGauge; 
    void Awake()
    {
        player1Name.text = GameConstants.getTempPlayerName ();
        UFEBridgeScript.instance.setCameraToInitialPosition();
        UFEBridgeScript.state = UFEBridgeScript.MenuState.VERSUS_MENU;

        if (UFE.gameMode == GameMode.KnockoutMode) {
            // The knockout ladder has already set enemyIndex.
        } else if (UFE.gameMode == GameMode.MapMode) {
            // Uses the last digit of the map level, so level 23 gives index 3. A level ending in 0
            // falls back to the same formula as the default branch.
            UFEBridgeScript.instance.enemyIndex = GameConstants.MapLevelNo % 10;
            if(UFEBridgeScript.instance.enemyIndex == 0){
                UFEBridgeScript.instance.enemyIndex = (GameConstants.getCurrentPlayer () - 11)+1;
            }
            Debug.Log("Enemy Index:"+ UFEBridgeScript.instance.enemyIndex);
        } else {
            UFEBridgeScript.instance.enemyIndex = (GameConstants.getCurrentPlayer () - 11)+1;
        }
        Debug.Log("Enemy Index:   by sam  "+ UFEBridgeScript.instance.enemyIndex);



        // Both config slots are cleared before the two bridge calls. The lines after dereference
        // player1Character, so these calls must leave it set.
        UFE.config.player1Character = null;
        UFE.config.player2Character = null;
        UFEBridgeScript.instance.selectMyPlayer();
        UFEBridgeScript.instance.InstantiateEnemy();
        player2Name.text = UFEBridgeScript.instance.enemyName;


        // Stored health and stamina for the current player overwrite the config values, so earlier
        // purchases carry into this fight.
        UFE.config.player1Character.lifePoints = GameConstants.getHealth (GameConstants.getCurrentPlayer ());
    
        UFE.config.player1Character.maxGaugePoints = GameConstants.getStamina (GameConstants.getCurrentPlayer ());
        if(UFE.gameMode == GameMode.KnockoutMode){

        }else 
        if(UFE.gameMode == GameMode.MapMode){

        } else {
            instructionText.text = "VERSUS MENU";
        }


        myInfo =  UFE.config.player1Character;

        // A full slider means 5000 life or 2000 gauge points, so 2500 life shows as 0.5.
        ownhealth.value = myInfo.lifePoints /5000.0f;
        ownGauge.value = myInfo.maxGaugePoints /2000.0f;


        if (UFE.gameMode == GameMode.MapMode) {
            // Writes into the shared character list, so the enemy's life grows with progress. Map
            // level 5 gives 1000 + 600 = 1600 (bar 0.32), and knockout match number 2 gives 1000 +
            // 900 = 1900.
            UFE.config.characters[UFEBridgeScript.instance.enemyIndex].lifePoints = 1000 + (120 * GameConstants.MapLevelNo);
        } else if (UFE.gameMode == GameMode.KnockoutMode) {
            UFE.config.characters[UFEBridgeScript.instance.enemyIndex].lifePoints = 1000 + (300 * (UFEGameConstants.getKnockoutMatchNumber() + 1));
        }
		enemyHealth.value = UFE.config.characters[UFEBridgeScript.instance.enemyIndex].lifePoints /5000.0f;
        enemyGauge.value = UFE.config.characters[UFEBridgeScript.instance.enemyIndex].maxGaugePoints / 2000.0f;


		BackgroundMusicController.instance.gameObject.GetComponent<AudioSource>().clip = BackgroundMusicController.instance.BMSound;
		BackgroundMusicController.instance.play();
        
    }
	
    public void backButtonClicked()
    {
        Debug.Log("/////////////////////backButtonClicked");
        // Each of the three listed modes returns to its own screen and removes the two tagged
        // fighters. In any other mode only this menu's root is destroyed.
        if (UFE.gameMode == GameMode.VersusMode) {
            UFEBridgeScript.instance.mainMenuCalled();
            Destroy(GameObject.FindGameObjectWithTag("Player1"));
            Destroy(GameObject.FindGameObjectWithTag("Player2"));
        }
        else if(UFE.gameMode == GameMode.KnockoutMode){
            UFEBridgeScript.instance.GoToKnockoutModeScreen();
            Destroy(GameObject.FindGameObjectWithTag("Player1"));
            Destroy(GameObject.FindGameObjectWithTag("Player2"));
        }
        else if(UFE.gameMode == GameMode.MapMode){
            UFEBridgeScript.instance.GoToMapModeScreen();
            Destroy(GameObject.FindGameObjectWithTag("Player1"));
            Destroy(GameObject.FindGameObjectWithTag("Player2"));
        }
        
        Destroy(transform.root.gameObject);
    }

    public void nextMatchButtonClicked()
    {
        // The warm-up menu looks up the fighters tagged Player1 and Player2, so they are kept
        // while this menu's root is removed.
        Instantiate(Resources.Load("SubMenus/WarmUpPlayersMenu"));
        Destroy (transform.root.gameObject);
    }
		
		
		

    /// <summary>
    /// Cycling happens in the bridge, and the label is reread afterwards so it shows the new
    /// enemyName.
    /// </summary>
    public void changeEnemyIndexUp()
    {
        UFEBridgeScript.instance.enemyChangeIndexUp();
        player2Name.text = UFEBridgeScript.instance.enemyName;
    }

    public void changeEnemyIndexDown()
    {
        UFEBridgeScript.instance.enemyChangeIndexDown();
        player2Name.text = UFEBridgeScript.instance.enemyName;
    }

    private void randomEnemyCountry()
    {
        int tempInd = UnityEngine.Random.Range(1, ControllerScript.getArrayOfTeams().Length);
    }



    public void addHealth()
    {
		// Nothing happens once the bar is full. Otherwise each purchase costs 50 coins for 100
		// life points and is saved with setHealth. When coins are short or life is already 5000,
		// the coin dialog opens with requiredCoins set to 50 minus coins, so 30 coins gives 20.
		if(ownhealth.value<1)
        {
		if(GameConstants.getCoins()>= 50 && UFE.config.player1Character.lifePoints<5000)
            {
			UFE.config.player1Character.lifePoints += 100;
				GameConstants.setHealth ((GameConstants.getCurrentPlayer()), UFE.config.player1Character.lifePoints);
                GameConstants.updateCoins(GameConstants.getCoins() - 50);

                GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
				ownhealth.value = myInfo.lifePoints /5000.0f;
            }
            else
            {
			Instantiate(Resources.Load("SubMenus/CoinsAlertDialog"));
            CoinsAlertDialog.requiredCoins = 50 - GameConstants.getCoins();
        }
                    
		}
    }
    public void addPower()
    {
		// Follows the same flow as addHealth at a higher price: 100 coins buy 20 gauge points up
		// to 2000, saved with setStamina. With 60 coins the dialog asks for 40.
		if(ownGauge.value<1)
			{
		if(GameConstants.getCoins()>= 100 && UFE.config.player1Character.maxGaugePoints<2000)
            {
			UFE.config.player1Character.maxGaugePoints += 20;
				GameConstants.setStamina ((GameConstants.getCurrentPlayer()), UFE.config.player1Character.maxGaugePoints);
                GameConstants.updateCoins(GameConstants.getCoins() - 100);

                GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
				ownGauge.value = myInfo.maxGaugePoints /2000.0f;
            }
            else
            {
			Instantiate(Resources.Load("SubMenus/CoinsAlertDialog"));
            CoinsAlertDialog.requiredCoins = 100 - GameConstants.getCoins();
        }
		}
    }
       
}
