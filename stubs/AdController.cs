// Stand-in for the ad network (not rebuilt): it prints the ad state and banner calls. No ad is
// ever shown or rewarded.
using UnityEngine;

public class AdController : MonoBehaviour {
	public void ChangeState () { Debug.Log ("Ad state: " + AdConstants.currentState); }
	public void ShowBannerAd () { Debug.Log ("Ad: banner shown"); }
	public void HideBannerAd () { Debug.Log ("Ad: banner hidden"); }
}
