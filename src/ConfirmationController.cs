using UnityEngine;

/// <summary>
/// On "RunTimePanelsShow": the confirmation panel of a purchase, with its price and icon.
/// </summary>
public class ConfirmationController : MonoBehaviour {

	public GameObject confirmationPanel;
	public UILabel priceLabel;
	public UISprite icon;

	public void InitializeConfirmationPanel () {
		confirmationPanel.SetActive(true);
	}

	public void SetLabelText (string text) {
		priceLabel.text = text;
	}

	public void SetImage (string spriteName) {
		icon.spriteName = spriteName;
	}
}
