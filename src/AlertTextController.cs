using UnityEngine;

/// <summary>
/// Text-only alert; hides itself at start.
/// </summary>
public class AlertTextController : AlertController {
	
	// Use this for initialization
	void Start () {
		HideAlertOnStart();
    }
    
    // Update is called once per frame
    void Update () {
	}
	
	void CancelPressed() {
		Debug.Log("cancelPressed");
		DismissAlertWithFadeOut(true);
	}
	
	/// <summary>
	/// Keeps the dimmer up and swaps to the mail alert without a second fade-in.
	/// </summary>
	void OkPressed() {
		DismissAlertWithFadeOut(false);
		mailAlertController.ShowAlertWithFadeIn(false);
	}
}
