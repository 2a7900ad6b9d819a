/*
 * Shows the coin count held in the static requiredCoins, which must be set before this dialog
 * starts, and either hands off to the ad controller for a rewarded video or closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsAlertDialog : MonoBehaviour {
	
	public static int requiredCoins;
	public Text requiredCoinsLabel;
	// Use this for initialization
	void Start () {
		requiredCoinsLabel.text = "" + requiredCoins;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	
	public void WatchVideoAdsClicked(){
		
		GameObject UI = GameObject.FindGameObjectWithTag("UI");
		if(UI != null){
			AdConstants.currentState = AdConstants.States.OnRewarded;
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
		}
		// The whole root object is destroyed even when no object tagged UI exists, so the dialog
		// always closes.
		Destroy(this.transform.root.gameObject);
	}
	
	public void exitButton(){
		Destroy(this.transform.root.gameObject);
	}
}
