using UnityEngine;

/// <summary>
/// Mail alert shown after OK on the other alerts; hides itself at start.
/// </summary>
public class AlertMailController : AlertController {
	
	void Start () {
		HideAlertOnStart();
	}
	
	void CancelPressed() {
		Debug.Log("cancelPressed");
		DismissAlertWithFadeOut(true);
	}
}
