using UnityEngine;

/// <summary>
/// The knockout ladder's count of won fights, kept in PlayerPrefs.
/// </summary>
public class UFEGameConstants {

	public static int getKnockoutMatchNumber () {
		return PlayerPrefs.GetInt ("knockoutMatchNumber");
	}

	public static void setKnockoutMatchNumber (int number) {
		PlayerPrefs.SetInt ("knockoutMatchNumber", number);
	}
}
