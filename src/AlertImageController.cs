/*
 * An alert that starts hidden and shows a texture on a plane. Cancel fades everything out, while
 * OK shrinks it and shows the mail alert without touching the dimmer.
 */
using UnityEngine;

public class AlertImageController : AlertController {
	
	public GameObject alertImagePlane;
	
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
	
	void OkPressed() {
		DismissAlertWithFadeOut(false);
		mailAlertController.ShowAlertWithFadeIn(false);
	}

	public void UpdateAlertImage (Texture2D texture){
		alertImagePlane.renderer.material.mainTexture = texture;
	}
}
