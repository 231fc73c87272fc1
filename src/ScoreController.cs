/*
 * Runs the gameplay countdown and the money display. Each unpaused frame adds elapsed time,
 * redraws the remaining time as m:ss and the score, and fits the score background to the text. The
 * game length comes from GameInfo when present and otherwise stays 0. Once no time remains, the
 * timeout screen is shown with the current score.
 */
using UnityEngine;

public class ScoreController : MonoBehaviour {
	
	public GameObject scoreContainer;
	public GameObject leftGO;
	public GameObject centerGO;
	public tk2dTextMesh timeMesh;
	public tk2dTextMesh scoreMesh;
	public int score = 500;
	private float timer = 0;
	public float gameTime = 0;
	private bool paused = false;
	
	public TimeoutController timeoutController;
	
	private void Start() {
		GameObject aux = GameObject.Find("GameInfo");
		if(aux) {
			GameInfo info = aux.GetComponent<GameInfo>();
			Debug.Log("game with time: " + info.gameTimeInSeconds);
			gameTime = info.gameTimeInSeconds;
		}
	}
	
	private void updateMeshes() {
		// Example: 330 seconds total with 35.4 elapsed gives 294, shown as 4:54.
		int rawSeconds = (int)(gameTime - timer);
		int minutes = rawSeconds / 60;
		int seconds = rawSeconds % 60;
		timeMesh.text = minutes.ToString() + ":" + seconds.ToString("00");
		timeMesh.Commit();
		
		scoreMesh.text = score.ToString();
		scoreMesh.Commit();
		float width = scoreMesh.renderer.bounds.size.x;
		// The width is held to at least 100, so short scores keep a minimum frame. leftGO moves
		// left by 90% of the width, and centerGO scales to width/100 × 0.98.
		width = Mathf.Max(100, width);
		leftGO.transform.position = new Vector3(leftGO.transform.parent.position.x - 26 - width*0.9f,
			leftGO.transform.position.y, leftGO.transform.position.z );
		width /= 100;
		centerGO.transform.localScale = new Vector3(width * 0.98f, 1, 1);
	}
	
	private void Update () {
		if(!paused){
			timer += Time.deltaTime;
			updateMeshes();
		}
		// Checked on every frame, paused or not, so show is called again each frame once time is
		// up.
		int currentTime = (int) (gameTime - timer);
		if(currentTime <= 0){
			timeoutController.show(score);
		}
	}
	
	public void spendMoney(int amount) {
		score -= amount;
	}
	
	public void pauseTime() {
		paused = true;
	}
	
	public void resumeTime() {
		paused = false;
	}
	
	public void goDown() {
		iTween.MoveBy (scoreContainer, new Vector3 (0, -200, 0), 1);
	}
	
	public void goUp() {
		iTween.MoveBy (scoreContainer, new Vector3 (0, 200, 0), 1);
	}
	
}
