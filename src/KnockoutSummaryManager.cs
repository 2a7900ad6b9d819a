using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Summary shown at the end of the knockout ladder. Set descriptionText before instantiating it.
/// </summary>
public class KnockoutSummaryManager : MonoBehaviour {

	public static string descriptionText;
	public Text descriptionLabel;

	void Start () {
		descriptionLabel.text = descriptionText;
	}
}
