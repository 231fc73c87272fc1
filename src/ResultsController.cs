/*
 * Shows a banner message during play. Two text meshes carry the same text, fly in from opposite
 * sides, drift slightly for a second, then fly out. Start records their starting positions, and
 * each showing restores them first. When the last tween ends, iTween calls finishedShowingResult
 * on the game controller.
 */
using UnityEngine;

public class ResultsController : MonoBehaviour {
	
	public GameObject container;
	public GameObject front;
	public GameObject back;
	
	public GameController gameController;
	
	private Vector3 initialFrontPosition;
	private Vector3 initialBackPosition;
	
	private void Start () {
		initialFrontPosition = front.transform.position;
		initialBackPosition = back.transform.position;
	}
	
	private void Update () {
	}
	
	public void showShufflingCards(){
		showText(LanguageController.TranslateString("Shuffling cards!"));
	}
	
	public void showText(string text){
		// Restoring both positions first undoes wherever the previous animation left them, even if
		// it was interrupted.
		front.transform.position = initialFrontPosition;
		back.transform.position = initialBackPosition;
		container.SetActive(true);
		showAnimation();
		tk2dTextMesh frontMesh = front.GetComponent<tk2dTextMesh>();
		tk2dTextMesh backMesh = back.GetComponent<tk2dTextMesh>();
		frontMesh.text = text;
		backMesh.text =text;
		frontMesh.Commit();
		backMesh.Commit();
	}
	

	
	/// <summary>
	/// Timeline: from 0 to 0.5 s each mesh slides 800 to its recorded spot, from 0.5 to 1.5 s it
	/// drifts 20, and from 1.5 to 2 s it slides 800 further out. Stop clears older tweens so
	/// repeated calls do not stack moves.
	/// </summary>
	private void showAnimation() {
		float fromLeftToCenterAmount = 800f;
		float pulseAmount = 20f;
		
		// Each mesh is pushed out on opposite sides, so the first 800-unit move lands both back on
		// their recorded positions.
		front.transform.position += new Vector3(-fromLeftToCenterAmount,0,0);
		back.transform.position += new Vector3(+fromLeftToCenterAmount,0,0);
		string lineal = "linear";
		iTween.Stop(front);
		iTween.Stop(back);
		iTween.MoveBy(front,iTween.Hash("amount",new Vector3(fromLeftToCenterAmount,0,0),"easeType", lineal, "time",0.5,"delay",0));
		iTween.MoveBy(back,iTween.Hash("amount",new Vector3(-fromLeftToCenterAmount,0,0),"easeType", lineal, "time",0.5,"delay",0));
		
		iTween.MoveBy(front,iTween.Hash("amount",new Vector3(pulseAmount,0,0),"easeType", lineal, "time",1,"delay",0.5));
		iTween.MoveBy(back,iTween.Hash("amount",new Vector3(-pulseAmount,0,0),"easeType", lineal, "time",1,"delay",0.5));
		
		iTween.MoveBy(front,iTween.Hash("amount",new Vector3(fromLeftToCenterAmount,0,0),"easeType", lineal, "time",0.5,"delay",1.5));
		iTween.MoveBy(back,iTween.Hash("amount",new Vector3(-fromLeftToCenterAmount,0,0),"easeType", lineal, "time",0.5,"delay",1.5
			,"oncomplete", "finishedShowingResult", "oncompletetarget", gameController.gameObject));
	}
	
}
