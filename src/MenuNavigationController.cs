/*
 * Holds the current menu state and, when a menu finishes hiding, shows the menu that matches it.
 * Menus set menuState before hiding so this dispatch reaches the right one.
 */
using UnityEngine;

public class MenuNavigationController : MonoBehaviour {
	public enum MenuState { Main = 1, AddTime = 2, Rankings = 3, RankingsTable = 4, NewGame = 5 };
	public MenuState menuState;
	public MenuMainController menuMainController;
	public MenuNewGameController menuNewGameController;
	public MenuAddTimeController menuAddTimeController;
	public MenuRankingsController menuRankingsController;
	public MenuRankingsTableController menuRankingsTableController;
	
	void Start () {
		menuState = MenuState.Main;
	}
	
	void Update () {
	
	}
	
	public void showNewButtons() {
		switch (menuState) {
		case MenuState.Main:
			menuMainController.ShowButtons();
			break;
		case MenuState.NewGame:
			menuNewGameController.ShowButtons();
			break;
		case MenuState.AddTime:
			// The store is opened and bought items dimmed before the buttons slide in, so their
			// alpha is already set when they appear.
			menuAddTimeController.EnableStore();
			menuAddTimeController.ShowButtons();
			break;
		case MenuState.Rankings:
			menuRankingsController.ShowButtons();
			break;
		case MenuState.RankingsTable:
			menuRankingsTableController.ShowButtons();
			break;
		default:
			break;
		}
	}
	
}
