using UnityEngine;

/// <summary>
/// The message popup: a full-screen backing with the text, open until its OK button closes it.
/// </summary>
public class PopUp : MonoBehaviour {

	public GameObject FUllBG;
	public UnityEngine.UI.Text message;

	public void ActivatePopup (string text) {
		message.text = text;
		FUllBG.SetActive (true);
	}

	/// <summary>
	/// The OK button.
	/// </summary>
	public void ClosePopup () {
		FUllBG.SetActive (false);
	}
}
