/*
 * New game menu with 3, 5 and 10 minute choices. A choice converts minutes to seconds, adds the
 * largest purchased time bonus, stores both values in gameInfo and loads scene index 1. Back
 * returns to the main menu.
 */
using UnityEngine;

public class MenuNewGameController : MenuController {
	public GameObject threeMinButton;
	public GameObject fiveMinButton;
	public GameObject tenMinButton;
	public GameObject backButton;
	
	public GameInfo gameInfo;

	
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
	
	private void LoadGameplayWithTime(int time) {
		// Only the highest bought tier applies. For example, 5 minutes with the 10% bonus gives
		// 300 + 30 = 330 seconds. The int cast drops any fraction.
		int gameTime = time * 60;
		if(inAppController.timePercentagePurchased(25)){
			gameTime = gameTime + (int)(gameTime * 0.25);
		} else if(inAppController.timePercentagePurchased(10)){
			gameTime = gameTime + (int)(gameTime * 0.1);
		} else if(inAppController.timePercentagePurchased(5)){
			gameTime = gameTime + (int)(gameTime * 0.05);
		}
		//load new scene
		gameInfo.gameTimeInMinutes = time;
		gameInfo.gameTimeInSeconds = gameTime;
		// ScoreController and TimeoutController find the GameInfo object after loading and read
		// the seconds and minutes set here. When it is absent they keep 0.
		Application.LoadLevel (1);
	}
	
	private void ThreeMinPressed () {
		Debug.Log("ThreeMinPressed");
		LoadGameplayWithTime(3);
	}
	
	private void FiveMinPressed () {
		Debug.Log("FiveMinPressed");
		LoadGameplayWithTime(5);
	}
	
	private void TenMinPressed () {
		Debug.Log("TenMinPressed");
		LoadGameplayWithTime(10);
	}
	
	private void BackPressed () {
		Debug.Log("BackPressed");
		menuNavigationController.menuState = MenuNavigationController.MenuState.Main;
		HideButtons();
	}
	
}
