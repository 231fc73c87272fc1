/*
 * Plays the split hint by sliding a half-transparent card from its starting spot to a target
 * position. finishedShowing hides the card and asks HintsController for the next hint.
 */
using UnityEngine;

public class HintsSplitController : HintsParentController 
{
	public GameObject hintCardEndingPosition;
	Vector3 hintCardStartingPos;
	
	public override void Start()
	{
		base.Start();
		hintCardStartingPos = hintGameObject.transform.position;
	}
	
	void Update()
	{
	}
	
	public override void animate()
	{
		iTween.Stop(hintGameObject);
		// Each pass restarts from the position recorded in Start.
		hintGameObject.transform.position = hintCardStartingPos;
		ChangeAlphaColor(hintGameObject, 0.5f);
		// When the move finishes, finishedShowing runs on this object.
		iTween.MoveTo(hintGameObject, iTween.Hash("oncompletetarget", gameObject, "oncomplete", "finishedShowing", "position", hintCardEndingPosition.transform.position, "duration", 1));
	}
	
	public void finishedShowing()
	{
		ChangeAlphaColor(hintGameObject, 0);
		hintsController.completedAnimating();
	}
}
