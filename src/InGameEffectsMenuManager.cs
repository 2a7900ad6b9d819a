using UnityEngine;

/// <summary>
/// Hit overlay singleton. The first instance wins, and later ones destroy their whole GameObject.
/// </summary>
public class InGameEffectsMenuManager: MonoBehaviour {

	// The reference to this Singleton instance
	private static InGameEffectsMenuManager mInstance = null; 
	
	public GameObject ownPlayerBlood;
	public GameObject opponentPlayerBlood;
	public GameObject ownPlayerLowPowerBlood;


	
	// This is used to access the reference to this Singleton instance
	public static InGameEffectsMenuManager instance 
	{
		get{return mInstance;} 
	}
	
	// This should be used for initialization
	public void Awake ()
    {
		// Make sure there is no other instance of this class
		if(mInstance == null)
        {
			// Reference this object instance
			mInstance = this;
		}
        else
        {
			// There should not be any two instances of this class, destroy the instance
			// if you already have a reference to an instance of this class
			Debug.Log("DESTROY");
			Destroy(this.gameObject);
		}

	}
	


	// Use this for initialization
	void Start () {
	
	}
	
	public void displayOwnPlayerBoold(){
		// The overlay appears 0.2 s after the call. Each call queues its own Invoke.
		Invoke("showOwnPlayerBoold",0.2f);
	}
	
	void showOwnPlayerBoold(){
		ownPlayerBlood.SetActive(true);
		// Fades to half alpha over 0.7 s. The completion callback then clears alpha and hides the
		// overlay for the next hit.
		iTween.FadeTo(ownPlayerBlood,iTween.Hash("alpha",0.5f,"Time",0.7f,"oncompletetarget",this.gameObject,"oncomplete","hideOwnPlayerBoold"));
	}
	
	void hideOwnPlayerBoold(){
		iTween.FadeTo(ownPlayerBlood,iTween.Hash("alpha",0,"Time",0f));
		ownPlayerBlood.SetActive(false);
	}
	
	public void displayOpponentPlayerBoold(){
		Invoke("showOpponentPlayerBoold",0.2f);
	}
	
	void showOpponentPlayerBoold(){
		opponentPlayerBlood.SetActive(true);
		iTween.FadeTo(opponentPlayerBlood,iTween.Hash("alpha",0.5f,"Time",0.7f,"oncompletetarget",this.gameObject,"oncomplete","hideOpponentPlayerBoold"));
	}
	
	void hideOpponentPlayerBoold(){
		iTween.FadeTo(opponentPlayerBlood,iTween.Hash("alpha",0,"Time",0f));
		opponentPlayerBlood.SetActive(false);
	}
	
	/// <summary>
	/// The low-power overlay has no fade and stays visible until hideOwnLowPowerSprite is called.
	/// </summary>
	public void displayOwnLowPowerSprite(){
		ownPlayerLowPowerBlood.SetActive(true);
	}
	
	public void hideOwnLowPowerSprite(){
		ownPlayerLowPowerBlood.SetActive(false);
	}
}
