/*
 * Plays the hit hint as a double pulse, then hands control back to HintsController. With t = 0.1
 * seconds, the hint fades in over the first 0.1 seconds and shrinks to 0.8 and back twice, between
 * 0.1 and 0.5 seconds.
 */
using UnityEngine;

public class HintsHitController : HintsParentController 
{
	public override void Start()
	{
		base.Start();
	}
	
	public override void animate()
	{
		iTween.Stop(hintGameObject);
		hintGameObject.transform.localScale = Vector3.one;
		float t = 0.1f;
		
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "time", t, "delay", 0, "includeChildren", false, "easeType", "easeInOutSine", "onUpdate", "OnUpdateHint", "onUpdateTarget", gameObject));
		
		float s = 0.8f;
		iTween.ScaleTo(hintGameObject, iTween.Hash("scale", new Vector3(s, s, s), "easeType", "easeInOutExpo", "time", t, "delay", t));
		s = 1;
		iTween.ScaleTo(hintGameObject, iTween.Hash("scale", new Vector3(s, s, s), "easeType", "easeInOutExpo", "time", t, "delay", t*2));
		s = 0.8f;
		iTween.ScaleTo(hintGameObject, iTween.Hash("scale", new Vector3(s, s, s), "easeType", "easeInOutExpo", "time", t, "delay", t*3));
		s = 1;
		iTween.ScaleTo(hintGameObject, iTween.Hash("scale", new Vector3(s, s, s), "easeType", "easeInOutExpo", "time", t, "delay", t*4));
		
		// Fades out from 0.5 to 0.6 seconds, after the second pulse.
		iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0, "time", t, "delay", t*5, "includeChildren", false, "easeType", "easeInOutSine", "onUpdate", "OnUpdateHint", "onUpdateTarget", gameObject));
		
		// A tween with no scale works as a timer: it starts at 0.6 seconds, lasts 0.5, and calls
		// completedAnimating at 1.1 seconds.
		iTween.ScaleTo(gameObject, iTween.Hash("time", t*5, "delay", t*6, "oncomplete", "completedAnimating", "oncompletetarget", hintsController.gameObject));
		
	}
	
	void OnUpdateHint (float value )
	{
		ChangeAlphaColor(hintGameObject, value);
	}
	
	void Update()
	{
	}
}
