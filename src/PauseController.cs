/*
 * Pause screen for gameplay. show freezes every running tween and the score timer, saves the game
 * state and displays the panel with hint and music toggles. resume hides the panel, restores the
 * state and unfreezes everything. Settings live in PlayerPrefs under "hints" and "music" as 1 or
 * 0, and show rereads them each time. pauseGame and resumeGame are also used by the timeout
 * screen.
 */
using UnityEngine;
using System.Collections;

public class PauseController : MonoBehaviour {
	public GameObject strategyContainer;
	public GameObject pauseContainer;
	public GameObject dimmer;
	public tk2dTextMesh hintsMesh;
	public tk2dTextMesh musicMesh;
	
	public GameController gameController;
	public ScoreController scoreController;
	
	private GameState lastGameState;
	
	public MusicController musicController;
	
	public HintsController hintsController;
	
	private bool hintsEnabled = true;
	
	private bool musicEnabled = true;
	
	private void Start(){
		musicController = GameObject.Find("MusicController").GetComponent<MusicController>();	
	}
	
	private void Update () {
	}
	
	public void pauseGame() {
		// Walks iTween's global tween list and pauses by target object. The null check skips
		// entries whose target was destroyed.
		for(int i = 0; i < iTween.tweens.Count; i++) {
			Hashtable hash = iTween.tweens[i];
			GameObject go = (GameObject)hash["target"];
			if (go) {
				iTween.Pause(go);
			}
		}
		scoreController.pauseTime();
	}
	
	public void resumeGame() {
		for(int i = 0; i < iTween.tweens.Count; i++) {
			Hashtable hash = iTween.tweens[i];
			GameObject go = (GameObject)hash["target"];
			if (go) {
				iTween.Resume(go);
			}
		}
		scoreController.resumeTime();
	}
	
	public void show() {
		// A missing PlayerPrefs key reads as 0, so both settings show as off until they are first
		// saved.
		musicEnabled = PlayerPrefs.GetInt("music") == 1;
		hintsEnabled = PlayerPrefs.GetInt("hints") == 1;
		pauseGame();
		// Saved so that resume can restore whatever state gameController had at the moment of
		// pausing.
		lastGameState = gameController.gameState;
		pauseContainer.SetActive(true);
		dimmer.SetActive(true);
		updateMeshes();
	}
	
	private void updateMeshes() {
		hintsMesh.text = hintsEnabled ? LanguageController.TranslateString("hints on") : LanguageController.TranslateString("hints off");
		musicMesh.text = musicEnabled ? LanguageController.TranslateString("music on") : LanguageController.TranslateString("music off");
		hintsMesh.Commit();
		musicMesh.Commit();
	}
	
	
	public void resume() {
		pauseContainer.SetActive(false);
		dimmer.SetActive(false);
		gameController.gameState = lastGameState;
		resumeGame();
	}
	
	public void strategy() {
		strategyContainer.SetActive(true);
	}
	
	public void hintsToggle() {
		hintsEnabled = !hintsEnabled;
		PlayerPrefs.SetInt("hints", hintsEnabled ? 1 : 0);
		updateMeshes();
		// Besides the label, the new setting takes effect right away through hintsController.
		if(hintsEnabled) {
			hintsController.enableHints();
		} else {
			hintsController.disableHints();
		}
	}
	
	public void musicToggle() {
		musicEnabled = !musicEnabled;
		PlayerPrefs.SetInt("music",musicEnabled ? 1 : 0);
		updateMeshes();
		if(musicEnabled) {
			musicController.turnOn();
		} else {
			musicController.turnOff();
		}
	}
	
	public void menu() {
		Application.LoadLevel("Menu");
	}
	
	public void back() {
		strategyContainer.SetActive(false);
	}
	
}
