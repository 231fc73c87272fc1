/*
 * Main menu with new game, add time and rankings buttons. Each handler records the destination in
 * menuNavigationController and hides the buttons, which makes the base class show the matching
 * menu.
 */
using UnityEngine;

public class MenuMainController : MenuController {
	public GameObject newGameButton;
	public GameObject addTimeButton;
	public GameObject rankingsButton;

	private void Start () {
		base.Start();
		buttonsArrayList.Add(newGameButton);
		buttonsArrayList.Add(addTimeButton);
		buttonsArrayList.Add(rankingsButton);
	}
	
	private void Update () {
	
	}
	
	private void NewGamePressed () {
		Debug.Log("NewGamePressed");
		menuNavigationController.menuState = MenuNavigationController.MenuState.NewGame;
		HideButtons();
	}
	
	private void AddTimePressed () {
		Debug.Log("AddTimePressed");
		menuNavigationController.menuState = MenuNavigationController.MenuState.AddTime;
		HideButtons();
	}
	
	private void RankingsPressed () {
		Debug.Log("RankingsPressed");
		menuNavigationController.menuState = MenuNavigationController.MenuState.Rankings;
		HideButtons();
	}
	
}
