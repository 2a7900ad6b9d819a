using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Alert dialog. Set the static fields before instantiating it; Start applies them. Confirm raises
/// AlertDialogConfirmButtonClicked once; either button closes the dialog and clears the event.
/// </summary>
public class AlertDialogManager : MonoBehaviour {

	public static string descriptionText;
	public static bool enableCloseButton;
	public static bool shouldShowCoinWidget;
	public static event Action AlertDialogConfirmButtonClicked;
	public Text descriptionLabel;
	public GameObject closeButton;
	public GameObject coinWidget;

	void Start () {
		descriptionLabel.text = descriptionText;
		closeButton.SetActive (enableCloseButton);
		coinWidget.SetActive (shouldShowCoinWidget);
	}

	public void confirmButtonClicked () {
		Action confirmed = AlertDialogConfirmButtonClicked;
		closeButtonClicked ();
		if (confirmed != null) {
			confirmed ();
		}
	}

	public void closeButtonClicked () {
		AlertDialogConfirmButtonClicked = null;
		Destroy (transform.root.gameObject);
	}
}
