/*
 * Loops a hint chip from its starting spot to the drop zone while hints are enabled. Each pass
 * resets the chip, moves, pulses and fades it over one second, and the move's completion calls
 * move again. hideHint and StopAnimating end the loop by stopping the chip's tweens and making it
 * transparent.
 */
using UnityEngine;

public class HintsCoinController : HintsParentController 
{
	public GameObject dropZone;
	Vector3 hintCoinStartPos;
	public bool hintShown;
	public bool hintsEnabled = true;
	
	public override void Start()
	{
		// Only the starting position is recorded; the base Start is not called here.
		hintCoinStartPos = hintGameObject.transform.position;
	}
	
	void move()
	{
		
		// Checked at each restart of the loop, so disabling hints ends it after the current pass.
		if(hintsEnabled)
		{
			iTween.Stop(hintGameObject);
			hintGameObject.transform.position = hintCoinStartPos;
			hintGameObject.transform.localScale = Vector3.one;
			// The completion callback re-runs move, which is what makes the hint repeat.
			iTween.MoveTo(hintGameObject, iTween.Hash("position", dropZone.transform.position, "easeType", "easeInOutExpo", "time", 1, "delay", 0f, "onComplete", "move", "onCompleteTarget", gameObject));
			
			// Grows the chip to 1.1 over 0.3 seconds, then, starting at 0.3 seconds, shrinks it to
			// 0.5 over 0.7 seconds, so both finish with the one-second move.
			iTween.ScaleTo(hintGameObject, new Vector3(1.1f, 1.1f, 1.1f), 0.3f);
			iTween.ScaleTo(hintGameObject, iTween.Hash("scale", new Vector3(0.5f, 0.5f, 0.5f), "easeType", "easeInOutExpo", "time", 0.7f, "delay", 0.3f));
			
			// Fades the chip from fully visible to transparent over the same second through
			// OnUpdateCoin.
			iTween.ValueTo(hintGameObject, iTween.Hash("from", 1, "to", 0, "time", 1, "delay", 0, "includeChildren", false, "easeType", "easeInOutSine", "onUpdate", "OnUpdateCoin", "onUpdateTarget", gameObject));
		}
	}
	
	void OnUpdateCoin (float value )
	{
		ChangeAlphaColor(hintGameObject, value);
	}
	
	void Update()
	{
	}
	
	public void showHint()
	{
		// hintShown records that the hint should show, so HintsController.enableHints can restart
		// it.
		hintShown = true;
		move();
	}
	
	public void hideHint()
	{		
		hintShown = false;
		StopAnimating();
		
	}
	
	public void StopAnimating()
	{
		iTween.Stop(hintGameObject);
		ChangeAlphaColor(hintGameObject, 0);
	}
}
