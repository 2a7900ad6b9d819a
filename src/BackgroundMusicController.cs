using UnityEngine;

/// <summary>
/// Background music on an object with an AudioSource. The menu prefabs, when set, take the place of
/// the ones under Resources.
/// </summary>
public class BackgroundMusicController : MonoBehaviour {

	public static BackgroundMusicController instance;
	public AudioClip BMSound;
	public AudioClip CrowedSound;
	public GameObject MapMenus;
	public GameObject PlayerProfileMenu;

	void Awake () {
		instance = this;
	}

	// Plays the AudioSource's clip unless sound was switched off (ControllerScript.toggleSoundOnOff).
	public void play () {
		if (PlayerPrefs.GetInt ("soundOn", 1) == 1) {
			GetComponent<AudioSource> ().Play ();
		}
	}
}
