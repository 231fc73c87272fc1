/*
 * Store menu for buying extra game time in 5, 10 and 25 percent steps, with restore and back
 * buttons. Start registers the five buttons with the base list and hides them at once. When
 * navigation shows this menu, EnableStore opens the store and then dims and disables the buttons
 * for percentages already bought. Purchase handlers forward to inAppController. Back closes the
 * store, sets navigation to Main and slides the buttons out, which brings the main menu in.
 */
using UnityEngine;
using System.Collections;


public class MenuAddTimeController : MenuController {
	public GameObject fivePercentButton;
	public GameObject tenPercentButton;
	public GameObject twentyFivePercentButton;
	public GameObject restoreButton;
	public GameObject backButton;
	public ArrayList productsButtonsArrayList;
	public float buttonsAlpha = 0.3f;
	
	private void Start () {
		base.Start();
		buttonsArrayList.Add(fivePercentButton);
		buttonsArrayList.Add(tenPercentButton);
		buttonsArrayList.Add(twentyFivePercentButton);
		buttonsArrayList.Add(restoreButton);
		buttonsArrayList.Add(backButton);
		HideButtonsOnStart();
		// productsButtonsArrayList is created only here, so UpdateStoreButtons can only run after
		// Start.
		productsButtonsArrayList = new ArrayList();
	}
	
	private void Update () {
	
	}
	
	//Public
	public void EnableStore() {
		inAppController.openStore();
		UpdateStoreButtons();
	}
	
	/// <summary>
	/// Buying a higher tier also marks every lower tier. For example, a 10% purchase adds both the
	/// 5% and 10% buttons. A button can be listed more than once, which only repeats the same
	/// settings on it.
	/// </summary>
	public void UpdateStoreButtons () {
		productsButtonsArrayList.Clear();
		if(inAppController.timePercentagePurchased(5)) {
			productsButtonsArrayList.Add(fivePercentButton);
		}
		if(inAppController.timePercentagePurchased(10)) {
			productsButtonsArrayList.Add(fivePercentButton);
			productsButtonsArrayList.Add(tenPercentButton);
		}
		if(inAppController.timePercentagePurchased(25)) {
			productsButtonsArrayList.Add(fivePercentButton);
			productsButtonsArrayList.Add(tenPercentButton);
			productsButtonsArrayList.Add(twentyFivePercentButton);
		}
		// Disabling both tk2d components stops the button reacting to touches. Alpha is lowered on
		// the up-state sprite and on every text mesh under it, and Commit applies each text color
		// change.
		foreach (GameObject button in productsButtonsArrayList) {
			tk2dUIItem tkItem = button.GetComponent<tk2dUIItem>();
			tkItem.enabled = false;
			tk2dUIUpDownButton tkButton = button.GetComponent<tk2dUIUpDownButton>();
			tkButton.enabled = false;
			tk2dSprite tkSprite = tkButton.upStateGO.GetComponent<tk2dSprite>();
			Color color = tkSprite.color;
			color.a = buttonsAlpha;
			tkSprite.color = color;
			tk2dTextMesh[] textMeshes = tkButton.upStateGO.GetComponentsInChildren<tk2dTextMesh>();
			foreach (tk2dTextMesh mesh in textMeshes){
				Color color2 = mesh.color;
				color2.a = buttonsAlpha;
				mesh.color = color2;
				mesh.Commit();
			}
		}
	}
	
	//Private
	private void FivePercentPressed () {
		inAppController.buyTimePercentage(5);
		Debug.Log("FivePercentPressed");
	}
	
	private void TenPercentPressed () {
		inAppController.buyTimePercentage(10);
		Debug.Log("TenPercentPressed");
	}
	
	private void TwentyFivePercentPressed () {
		inAppController.buyTimePercentage(25);
		Debug.Log("TwentyFivePercentPressed");
	}
	
	private void RestorePressed () {
		inAppController.restorePurchases();
		Debug.Log("RestorePressed");
	}
	
	private void BackPressed () {
		Debug.Log("BackPressed");
		inAppController.closeStore();
		// The state must be set before HideButtons, because the hide path calls navigation, which
		// reads menuState to pick the next menu.
		menuNavigationController.menuState = MenuNavigationController.MenuState.Main;
		HideButtons();
	}
	
}
