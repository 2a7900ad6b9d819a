/*
 * Runs the player profile menu: it shows the saved name, previews a character model under
 * PlayerPostion, and lets the user pick, buy or ad-unlock characters. Start spawns the current
 * character and shows the set tab that contains it. ItemButtonClicked swaps the preview and
 * toggles the buy and OK buttons by lock state, and unlockItem spends coins taken from
 * GameConstants.itemPrice. okBtnClicked saves the name and any chosen character, refreshes the
 * header, and returns to the main menu after a second.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserProfileData : MonoBehaviour {
	
	public Text nameLabel;
	public Text ageLabel;
	public  Text  status;
	public Text itemCost;
	public GameObject  okButton;
	public GameObject  buyButton;
	public GameObject PlayerPostion;
	public GameObject Player;
	public static UserProfileData Share ;
	string itemName;
	/// <summary>
	/// buttonNumber stays 0 until a character button is clicked; button n maps to stored player
	/// n+11, item key Player(n+11), itemPrice[n-1] and locks[n-1].
	/// </summary>
	public int buttonNumber;
	public  enum  customPlayerMenuState  {NONE,SKIN_MENU,SHIRT_MENU,BAND_MENU,TROUSER_MENU,BELT_MENU,HAIR_MENU}
	public Material bg;
	public Material ground;
	public GameObject[] locks;
	string name;
	int age;
	public static customPlayerMenuState customMenuState;
	public GameObject Set1GameObject;
	public GameObject Set2GameObject;
	public GameObject Set3GameObject;
	public Button amatuarButton;
	public Button professionalButton;
	public Button legendButton;
	public GameObject  closeBtn;
	string[] arrayOfTeamLogo;
	private Transform mainCamera;
	int indexOfTeam1 = 1;

	private Vector3 camInit;
	private Vector3 camFace;
	private Vector3 camShirt;
	private Vector3  camLegs;
	
	void Awake(){
		Share = this;
	}
	
	
	// Use this for initialization
	void Start () {


		// Relies on a header already being awake, since Share is used without a check.
		HeaderMenuListener.Share.ChangeAvatar();
		mainCamera = GameObject.FindGameObjectWithTag ("MainCamera").transform;
		camInit = mainCamera.transform.position ;
		camFace = new Vector3 (-1.5f, 8, -15);
		camShirt = new Vector3 (-1.5f, 7, -15);
		camLegs = new Vector3 (-1.5f, 4, -15);
		
		
		nameLabel.text = GameConstants.getPlayerName();
		status.text = string.Empty;
		buyButton.SetActive(false);
		okButton.SetActive(true);
		
		// Called before the lock loop so the loop sees any items it unlocks.
		GameConstants.unlockLimitedItems();
		// Lock i covers item Player(i+12), which is button i+1; the lock object of each unlocked
		// entry is destroyed.
		for(int i =0;i < locks.Length ; i++){			
			if(GameConstants.isItemUnlocked("Player"+(i+12))){
				Destroy(locks[i].gameObject);
			}
		}

		// Stored players are offset by 11, so stored player 15 previews Players/4 and selects set
		// 2.
		int playerNumber = (GameConstants.getCurrentPlayer() -11);


		// The same placement, scale, animator controller and 180-degree turn are repeated in
		// ItemButtonClicked; keep both in step.
		Player = Instantiate(Resources.Load("Players/"+playerNumber)) as GameObject;
		
		Player.transform.parent = PlayerPostion.transform;
		Player.transform.localPosition = new Vector3(0,1040,0);
		Player.transform.localScale= new Vector3(280,280,280);
		Animator anim = Player.GetComponent<Animator>();
		anim.runtimeAnimatorController = Resources.Load("Players/Karatte") as RuntimeAnimatorController;
		
		anim.Play("Start");
		
		Player. transform.localRotation = Quaternion.Euler (0, 180, 0);


		// Numbers 1 to 4 select set 1, 5 to 8 set 2 and 9 to 12 set 3; any other number leaves the
		// tabs as they are.
		if (playerNumber > 0 && playerNumber <=4) {
			activeSet1();
		}

		if (playerNumber>4 && playerNumber <= 8) {
			activeSet2();
		}

		if (playerNumber>8 && playerNumber <= 12) {
			activeSet3();
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void backButtonClicked(){
		
		Instantiate(Resources.Load("Menus/MainMenu"));
		Destroy(transform.root.gameObject);
	}
	
	
	
	
	public void okBtnClicked()
	{
		name = nameLabel.text ;
		// An empty name label leaves the previously saved playerName untouched.
		if (nameLabel.text != string.Empty) {
			PlayerPrefs.SetString("playerName", name);
		}else{
			
		}
		
		PlayerPrefs.SetString ("tempPlayerName", GameConstants.getPlayerName());
		
		PlayerPrefs.Save();
		
		// updateCoins also rewrites the header's name label, so the saved name shows there.
		if(GameObject.FindGameObjectWithTag("Header") != null){
			GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
		}
		
		
		// A clicked character is saved as button number plus 11 and the avatar is refreshed; with
		// no click, only the name is kept. In both cases the menu closes one second later.
		if (buttonNumber != 0) {
			Debug.Log("///////////////////// "+ buttonNumber);
			GameConstants.saveCurrentPlayer(buttonNumber+11);
			HeaderMenuListener.Share.ChangeAvatar();
			Invoke("backButtonClicked",1f);
		}else if(buttonNumber == 0){
			Invoke("backButtonClicked",1f);
		}
	}
	
	public void ItemButtonClicked(GameObject buttonClicked){
		
		// Button GameObjects must be named with their number; int.Parse throws on any other name.
		buttonNumber = int.Parse(buttonClicked.name);
		if(GameConstants.isItemUnlocked("Player"+(buttonNumber+11))){
			buyButton.SetActive(false);
			okButton.SetActive(true);
		}else{
			okButton.SetActive(false);
			buyButton.SetActive(true);
			// Prices are indexed from zero, so button 3 shows itemPrice[2].
			itemCost.text = "" + GameConstants.itemPrice[buttonNumber-1];
		}
		
		// The old preview is destroyed before the new one is spawned, so only one model sits under
		// PlayerPostion.
		Destroy (this.Player.gameObject);
		Player = Instantiate(Resources.Load("Players/"+buttonNumber)) as GameObject;
		
		Player.transform.parent = PlayerPostion.transform;
		Player.transform.localPosition = new Vector3(0,1040,0);
		Player.transform.localScale= new Vector3(280,280,280);
		Animator anim = Player.GetComponent<Animator>();
		anim.runtimeAnimatorController = Resources.Load("Players/Karatte") as RuntimeAnimatorController;
		
		anim.Play("Start");
		
		Player. transform.localRotation = Quaternion.Euler (0, 180, 0);
		
	}
	

	
	void InstantiatePlayer (){

		GameObject g = Instantiate (Resources.Load ("Menus/PlayerMenu")) as GameObject;
		g.transform.parent = transform.root.gameObject.transform;
		g.transform.position = new Vector3 (-268.6f,-161.28f,-65.28f);
		g.transform.localScale = new Vector3 (300,300,300);
	
	}
	
	
	public void unlockItem(){
		// With 250 coins and a price of 100, the balance drops to 150, the item unlocks and lock
		// buttonNumber-1 is removed; with fewer coins than the price, nothing is spent.
		if(GameConstants.getCoins() >= GameConstants.itemPrice[buttonNumber - 1]){
			GameConstants.updateCoins(GameConstants.getCoins() - GameConstants.itemPrice[buttonNumber - 1]);
			GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
			
			GameConstants.unlockItem("Player"+(buttonNumber+11));
			
			Destroy(locks[buttonNumber-1].gameObject);
			
			buyButton.SetActive(false);
			okButton.SetActive(true);
			
			status.text = "bought successfully";
			
		}else {
			
			status.text = "not enough Coins";
			GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
		}
		
		// The status text is cleared half a second later in either branch.
		Invoke("hideCoinStatusLabel",0.5f);
		
	}
	
	private void hideCoinStatusLabel(){
		status.text = string.Empty;
	}
	
	
	public void selectPlayer (){

	}
	
	/// <summary>
	/// Unlocks the chosen character without spending coins, then clears every lock whose item is
	/// unlocked, skipping locks already destroyed, and resets the buy and OK buttons.
	/// </summary>
	public void unlockItemThroughAdd(){
		Debug.Log(".............PPP");
		GameConstants.unlockItem("Player"+(buttonNumber+11));
		
		for(int i =0;i < locks.Length ; i++){			
			if(GameConstants.isItemUnlocked("Player"+(i+12)) && locks[i] != null){
				Destroy(locks[i].gameObject);				
			}
		}
		
		if(GameConstants.isItemUnlocked("Player"+(buttonNumber+11))){
			buyButton.SetActive(false);
			okButton.SetActive(true);
		}else{
			okButton.SetActive(false);
			buyButton.SetActive(true);
			itemCost.text = "" + GameConstants.itemPrice[buttonNumber-1];
		}
	}
	
	
	public void WatchAddAlertDialog(){
		Instantiate(Resources.Load("SubMenus/UnlockCharacterDialog"));
	}

	

	/// <summary>
	/// Each activeSet method enables exactly one tier button's animator and shows the matching set
	/// object, hiding the other two.
	/// </summary>
	public void activeSet1(){
		amatuarButton.animator.enabled=true;
		professionalButton.animator.enabled=false;
		legendButton.animator.enabled=false;
		Set1GameObject.SetActive (true);
		Set2GameObject.SetActive (false);
		Set3GameObject.SetActive (false);


	}
	public void activeSet2(){
		amatuarButton.animator.enabled=false;
		professionalButton.animator.enabled=true;
		legendButton.animator.enabled=false;
		Set1GameObject.SetActive (false);
		Set2GameObject.SetActive (true);
		Set3GameObject.SetActive (false);

	}
	public void activeSet3(){
		amatuarButton.animator.enabled=false;
		professionalButton.animator.enabled=false;
		legendButton.animator.enabled=true;
		Set1GameObject.SetActive (false);
		Set2GameObject.SetActive (false);
		Set3GameObject.SetActive (true);

	}
}
