/// <summary>
/// Ad network IDs, store links and the ad state the AdController reports. The publisher's own IDs
/// and links are not in this repository.
/// </summary>
public class AdConstants {

	public static string adColonyAddID = "";
	public static string adColonyRewardedVideoID = "";
	public static string admobBannerID = "";
	public static string admobRewardedID = "";
	public static string packageName = "";
	public static string developerAccountLink = "";
	// 1 shows the banner on the main menu and hides it when a match starts.
	public static int shouldBannerShowInMatch = 1;
	public enum States {OnBecomeActive, OnMainMenu, OnPlaying, OnGameOver, OnRewarded}
	public static States currentState;
}
