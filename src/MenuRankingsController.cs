/*
 * Menu for choosing which ranking table to view: 3, 5 or 10 minute games. Each time button sets
 * navigation to RankingsTable and tells the table controller which period to show, then hides.
 * Back returns to Main.
 */
using UnityEngine;

public class MenuRankingsController : MenuController {
	public GameObject threeMinButton;
	public GameObject fiveMinButton;
	public GameObject tenMinButton;
	public GameObject backButton;
	
	private void Start () {
		base.Start();
		buttonsArrayList.Add(threeMinButton);
		buttonsArrayList.Add(fiveMinButton);
		buttonsArrayList.Add(tenMinButton);
		buttonsArrayList.Add(backButton);
		HideButtonsOnStart();
	}
	
	private void Update () {
	
	}
	
	private void ThreeMinPressed () {
		Debug.Log("ThreeMinPressed");
		menuNavigationController.menuState = MenuNavigationController.MenuState.RankingsTable;
		// The period must be set before HideButtons, because hiding immediately calls the table
		// controller's ShowButtons through navigation.
		menuNavigationController.menuRankingsTableController.SetRankingTimeState(MenuRankingsTableController.RankingTimeState.Three);
		HideButtons();
	}
	
	private void FiveMinPressed () {
		menuNavigationController.menuState = MenuNavigationController.MenuState.RankingsTable;
		menuNavigationController.menuRankingsTableController.SetRankingTimeState (MenuRankingsTableController.RankingTimeState.Five);
		Debug.Log("FiveMinPressed");
		HideButtons();
	}
	
	private void TenMinPressed () {
		menuNavigationController.menuState = MenuNavigationController.MenuState.RankingsTable;
		menuNavigationController.menuRankingsTableController.SetRankingTimeState (MenuRankingsTableController.RankingTimeState.Ten);
		Debug.Log("TenMinPressed");
		HideButtons();
	}
	
	private void BackPressed () {
		Debug.Log("BackPressed");
		menuNavigationController.menuState = MenuNavigationController.MenuState.Main;
		HideButtons();
	}
	
}
