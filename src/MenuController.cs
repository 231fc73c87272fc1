/*
 * Shared base for the menu screens: each subclass fills buttonsArrayList in Start and uses these
 * methods to slide its buttons and the logo on and off screen. Hiding moves each button down by a
 * growing multiple of offset and moves the logo up while fading it out. Showing reverses both
 * moves and fades back in. A full hide then asks MenuNavigationController to show the menu for the
 * current menuState, so subclasses set that state before hiding.
 */
using UnityEngine;
using System.Collections;

public class MenuController : MonoBehaviour {
	public InAppController inAppController;
	public ArrayList buttonsArrayList;
	public MenuNavigationController menuNavigationController;
	public GameObject logoGameObject;
	public float offset = 400f;
	private float movingTime = 0.75f;
	private float movingDelay = 0.05f;

	//Protected
	protected void Start() {
		// Subclasses must call base.Start before adding buttons, because this line replaces the
		// list.
		buttonsArrayList = new ArrayList();
	}
	
	private void Update () {
	
	}
	
	protected void HideButtons() {
		HideButtons(movingTime,movingDelay,true);
	}
	
	protected void HideButtonsOnStart() {
		HideButtons(0,0,false);
	}
	
	protected void HideButtons(float time, float delay,bool showNewButtons) {
		// Iterating from last to first makes index count 0, 1, 2 from the end. With three buttons
		// and offset 400, the last button drops 400 with no delay, the middle one 800 after 0.05
		// s, and the first 1200 after 0.1 s.
		for (int i = buttonsArrayList.Count - 1; i >= 0; i--) {
			float index = buttonsArrayList.Count - i - 1;
			GameObject currentButton = (GameObject)buttonsArrayList[i];
			iTween.MoveBy(currentButton,  iTween.Hash("y", -offset*(index+1), "easeType", "easeInOutExpo",
				"time", time, "delay", delay*index));
		}
		
		// The logo waits until the last-delayed button starts. When time and delay are both 0, as
		// on start, everything jumps at once.
		int numberOfObjects = buttonsArrayList.Count-1;
		iTween.MoveBy(logoGameObject,  iTween.Hash("y", offset , "easeType", "easeInOutExpo", 
			"time", time, "delay",delay*numberOfObjects));
		iTween.ValueTo(logoGameObject, iTween.Hash("from", 1, "to", 0,
			"time", time, "delay", 0,
			"includeChildren",false,
			"easeType", "easeInOutExpo",
			"onUpdate", "OnUpdateTween", "onUpdateTarget", gameObject));
		// The next menu is requested right away, not when the tweens end, so it animates in while
		// this one slides out.
		if (showNewButtons) {
			this.showNewButtons();
		}
		
	}
	
	public void ShowButtons() {
		ShowButtons(movingTime,movingDelay);
	}
	
	/// <summary>
	/// Mirrors HideButtons: each button rises by the same distance it dropped, so a hide followed
	/// by a show returns it to its place. Here the first button starts after one delay step.
	/// </summary>
	public void ShowButtons(float time, float delay) {
		
		for (int i = 0; i < buttonsArrayList.Count; i++) {
			float index = buttonsArrayList.Count - i - 1;
			GameObject currentButton = (GameObject)buttonsArrayList[i];
			iTween.MoveBy(currentButton,  iTween.Hash("y", offset*(index+1), "easeType", "easeInOutExpo", "time", time, "delay", delay*(i+1)));
		}
		
		int numberOfObjects = buttonsArrayList.Count-1;
		iTween.MoveBy(logoGameObject,  iTween.Hash("y", -offset , "easeType", "easeInOutExpo", 
			"time", time, "delay",delay*numberOfObjects));
		iTween.ValueTo(logoGameObject, iTween.Hash("from", 0, "to", 1,
			"time", time, "delay", 0,
			"includeChildren",false,
			"easeType", "easeInOutExpo",
			"onUpdate", "OnUpdateTween", "onUpdateTarget", gameObject));
	}

	private void showNewButtons() {
		menuNavigationController.showNewButtons();
	}
	
	
	protected void ShowDidComplete() {
		
	}
	
	protected void HideDidComplete() {
		
	}
	
	private bool isPurchasedButton(GameObject button) {
		// Buttons are matched by scene object name, so renaming these objects stops bought items
		// from being dimmed.
		bool isPurchased5 = button.name.Equals("5% button") && inAppController.timePercentagePurchased(5);
		bool isPurchased10 = button.name.Equals("10% button") && inAppController.timePercentagePurchased(10);
		bool isPurchased25 = button.name.Equals("25% button") && inAppController.timePercentagePurchased(25);
		return isPurchased5 || isPurchased10 || isPurchased25;
	}
	
	private void OnUpdateTween(float val) {
		ChangeAlphaColor(logoGameObject,val);
		for (int i = 0; i < buttonsArrayList.Count; i++) {
			GameObject currentButton = (GameObject)buttonsArrayList[i];
			if(!currentButton.activeSelf) {
				continue;
			}
			ChangeAlphaColor(currentButton,val);
		}
	}
	
	/// <summary>
	/// The same value is passed down to every child. Once a bought button forces 0.3, its whole
	/// subtree stays at 0.3 while the rest fades. A missing sprite or text mesh is skipped.
	/// </summary>
	private void ChangeAlphaColor(GameObject g, float val) {
		float unavailableAlpha = 0.3f;
		if(isPurchasedButton(g)) {
			val = unavailableAlpha;
		}
		tk2dBaseSprite sprite = g.GetComponent<tk2dBaseSprite>();
		tk2dTextMesh textMesh = g.GetComponent<tk2dTextMesh>();
		if (sprite) {
			sprite.color = new Color (sprite.color.r, sprite.color.g, sprite.color.b, val);
		}
		if (textMesh) {
			textMesh.color = new Color (textMesh.color.r, textMesh.color.g, textMesh.color.b, val);
			textMesh.Commit();
		}
				
		foreach (Transform child in g.transform) {
			ChangeAlphaColor(child.gameObject, val);
		}
	}
	
}
