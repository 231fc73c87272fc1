/*
 * End of game screen. show pauses play, dims the screen, and fills in the final score, the title,
 * the saved nickname as placeholder, and the game length. Leaving through restart or menu first
 * sends the score to the ranking for the game's length, using the typed nickname or else the saved
 * one. showGameOver reuses show with a score of 0 and only swaps the title.
 */
using UnityEngine;

public class TimeoutController : MonoBehaviour {
	
	public PauseController pauseController;
	
	public GameObject timeoutContainer;
	
	public tk2dTextMesh scoreMesh;
	
	public tk2dTextMesh titleMesh;
	
	public tk2dTextMesh infoMesh;
	
	public ServerRegisterUserController serverRegisterUserController;
	
	public tk2dUITextInput nickTextField;
	
	public ServerSendScoreController serverSendScoreController;

	private int gameScore = 0;
	
	private void Start () {
		
	}
	
	private void Update () {
	
	}
	
	public void show(int score) {
		gameScore = score;
		pauseController.dimmer.SetActive(true);
		pauseController.pauseGame();
		timeoutContainer.SetActive(true);
		scoreMesh.text = "$"+score.ToString();
		scoreMesh.Commit();
		
		// show nick
		titleMesh.text = LanguageController.TranslateString("Time out!");
		titleMesh.Commit();
		
		string nick = serverRegisterUserController.GetUserName();
		tk2dTextMesh placeholderMesh = nickTextField.emptyDisplayLabel.GetComponent<tk2dTextMesh>();
		placeholderMesh.text = nick;
		placeholderMesh.Commit();
		
		// show time of the game
		int timeInMinutes = 0;
		GameObject aux = GameObject.Find("GameInfo");
		if(aux) {
			GameInfo info = aux.GetComponent<GameInfo>();
			timeInMinutes = info.gameTimeInMinutes;
		}
		infoMesh.text = timeInMinutes.ToString() +" "+ LanguageController.TranslateString("min game");
		infoMesh.Commit();
		
		
	}
	
	public void showGameOver() {
		show(0);
		// Written after show, because show always sets the "Time out!" title.
		titleMesh.text = LanguageController.TranslateString("Game Over!");
		titleMesh.Commit();
	}
	
	public void SendScore() {
		string nickName;
		// An empty field means the player kept the placeholder, which show set to the saved name.
		if (nickTextField.Text.Equals(string.Empty)) {
			nickName = serverRegisterUserController.GetUserName();
		} else {
			nickName = nickTextField.Text;
		}

		if(!serverRegisterUserController.GetUserName().Equals(nickName)){
			//save new user name
			serverRegisterUserController.SaveUserName(nickName);
		}
		
		// Defaults to the three minute ranking. Any length other than 5 or 10, or a missing
		// GameInfo, lands here.
		MenuRankingsTableController.RankingTimeState rankingState = MenuRankingsTableController.RankingTimeState.Three;
		GameObject aux = GameObject.Find("GameInfo");
		if(aux) {
			GameInfo info = aux.GetComponent<GameInfo>();
			if(info.gameTimeInMinutes == 5){
				rankingState = MenuRankingsTableController.RankingTimeState.Five;
			} else if (info.gameTimeInMinutes == 10){
				rankingState = MenuRankingsTableController.RankingTimeState.Ten;
			}
		}
		serverSendScoreController.SendScore(rankingState,gameScore);
	}
	
	
	public void restart() {
		//send score because time is out.
		SendScore();
		// Undoes the tween pause applied by show before the gameplay scene reloads.
		pauseController.resumeGame();
		Application.LoadLevel("Gameplay");
	}
	
	public void menu() {
		SendScore();
		Application.LoadLevel("Menu");
	}
	
}
