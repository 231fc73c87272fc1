/*
 * Drives a popup alert by setting its title, message and button text on tk2d text meshes, and
 * shows or hides it by scaling the alert object between zero and full size. The dimmer's alpha can
 * be tweened alongside the scale. iTween reports each fade value back to this object through
 * OnUpdateTween, which passes it to ChangeAlphaColor to repaint the dimmer and its whole child
 * hierarchy. The subclasses shown call HideAlertOnStart from their own Start, so the alert begins
 * collapsed and transparent.
 */
using UnityEngine;

public class AlertController : MonoBehaviour {

	public GameObject alertGO;
	
	public GameObject alertDimmer;

	public GameObject alertTitleGO;
	public GameObject alertMessageGO;

	public AlertMailController mailAlertController;

	public tk2dTextMesh normalButtonTitleTextMesh;
	public tk2dTextMesh pressedButtonTitleTextMesh;
	
	/// <summary>
	/// Duration in seconds shared by the show and dismiss tweens, for both the scale and the fade.
	/// </summary>
	float scalingTime = 0.5f;
	
	// Use this for initialization
	void Start () {
    }
    
    // Update is called once per frame
    void Update () {
	}

	/// <summary>
	/// Each text is written only if its target is assigned, then committed, because a tk2d text
	/// mesh rebuilds its geometry only on Commit.
	/// </summary>
	public void UpdateAlertInfo(string alertTitle, string alertMessage, string buttonTitle) {
		if(alertTitleGO != null) {
			tk2dTextMesh alertTitleLabel = alertTitleGO.GetComponent<tk2dTextMesh>();
			alertTitleLabel.text = alertTitle;
			alertTitleLabel.Commit();
		}
		
		if(alertMessageGO != null) {
			tk2dTextMesh alertMessageLabel = alertMessageGO.GetComponent<tk2dTextMesh>();
			alertMessageLabel.text = alertMessage;
			alertMessageLabel.Commit();
		}
		
		// Only the normal mesh is checked; the pressed mesh is written whenever the normal one is.
		// Both get the same title, so the button reads the same in either state.
		if(normalButtonTitleTextMesh != null) {
			normalButtonTitleTextMesh.text = buttonTitle;
			normalButtonTitleTextMesh.Commit();
			
			pressedButtonTitleTextMesh.text = buttonTitle;
			pressedButtonTitleTextMesh.Commit();
		}
		else {
			Debug.Log("chuj w dupe");
		}
	}
	
	public void HideAlertOnStart() {
		Vector3 finalScale = new Vector3 (0.0f, 0.0f, 0.0f);

		// This is the same fade-out as in DismissAlertWithFadeOut, with time and delay both zero.
		// The values still arrive through OnUpdateTween.
		iTween.ValueTo(alertDimmer, iTween.Hash("from", 1,
                                                "to", 0,
		                                "time", 0,
		                                "delay", 0,
		                                "includeChildren", false,
		                                "easeType", "easeInOutExpo",
		                                "onUpdate", "OnUpdateTween",
		                                "onUpdateTarget", this.gameObject));

		// Scaling to (0,0,0) collapses the alert panel to nothing.
		iTween.ScaleTo (alertGO, iTween.Hash("scale", finalScale, "easeType", "easeInOutExpo", "time", 0.0f));
	}
	
	/// <summary>
	/// With fadeOut false only the panel shrinks and the dimmer keeps its alpha. The alert's OK
	/// handler uses this so the dimmer stays up while the mail alert is shown in its place.
	/// </summary>
	public void DismissAlertWithFadeOut(bool fadeOut) {
		Vector3 finalScale = new Vector3 (0.0f, 0.0f, 0.0f);
		
		if(fadeOut) {
			iTween.ValueTo(alertDimmer, iTween.Hash("from", 1,
		                                                        "to", 0,
		                                                        "time", scalingTime,
		                                                        "delay", 0,
		                                                        "includeChildren", false,
		                                                        "easeType", "easeInOutExpo",
		                                                        "onUpdate", "OnUpdateTween",
		                                                        "onUpdateTarget", this.gameObject));
		}
		
		
		iTween.ScaleTo (alertGO, iTween.Hash("scale", finalScale, "easeType", "easeInOutExpo", "time", scalingTime));
	}
	
	/// <summary>
	/// This mirrors the dismiss, scaling to (1,1,1) over scalingTime. With fadeIn false the dimmer
	/// alpha is left as it is, which suits a switch from one alert to another while the dimmer is
	/// already showing.
	/// </summary>
	public void ShowAlertWithFadeIn(bool fadeIn) {
		Vector3 finalScale = new Vector3 (1.0f, 1.0f, 1.0f);
		
		if(fadeIn) {
			iTween.ValueTo(alertDimmer, iTween.Hash("from", 0,
			                                        "to", 1,
			                                        "time", scalingTime,
			                                        "delay", 0,
			                                        "includeChildren", false,
			                                        "easeType", "easeInOutExpo",
			                                        "onUpdate", "OnUpdateTween",
			                                        "onUpdateTarget", this.gameObject));
		}		
		
		iTween.ScaleTo (alertGO, iTween.Hash("scale", finalScale, "easeType", "easeInOutExpo", "time", scalingTime));
	}
	
	// -----------------------------------------------------------------
	// OnUpdateTween
	// -----------------------------------------------------------------
	
	// the updateTween function
	void OnUpdateTween(float val){
		// val follows the from/to of the ValueTo call, 0 to 1 or 1 to 0, shaped by easeInOutExpo.
		ChangeAlphaColor(alertDimmer, val);
	}
	
	/// <summary>
	/// This recursion visits every descendant depth-first. Objects with neither component still
	/// have their children walked. Only alpha changes and RGB is kept. The text mesh is committed,
	/// while the sprite color is assigned directly.
	/// </summary>
	private void ChangeAlphaColor(GameObject g, float val) {
		tk2dBaseSprite sprite = g.GetComponent<tk2dBaseSprite>();
		tk2dTextMesh textMesh = g.GetComponent<tk2dTextMesh>();
		
		if (sprite) {
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, val);
		}
		if (textMesh) {
			textMesh.color = new Color(textMesh.color.r, textMesh.color.g, textMesh.color.b, val);
			textMesh.Commit();
		}
		
		foreach (Transform child in g.transform) {
			ChangeAlphaColor(child.gameObject, val);
		}
	}
}
