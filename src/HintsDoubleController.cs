/*
 * Plays one pulse of the double hint and then hands control back to HintsController. With t = 0.1
 * seconds, the hint fades in over 0 to 0.1, shrinks to 0.8 from 0.1 to 0.2, returns to full size
 * from 0.2 to 0.3, and fades out from 0.3 to 0.4.
 */
using UnityEngine;

public class HintsDoubleController : HintsParentController 
{	
	public override void Start()
	{
		base.Start();
	}
	
	void Update()
	{
	}
	
	public override void animate()
	{
		iTween.Stop(hintGameObject);
		hintGameObject.transform.localScale = Vector3.one;
		float t = 0.1f;
		
		// Tweens a value on this object; OnUpdateDouble applies each value as the hint's alpha.
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "time", t, "delay", 0, "includeChildren", false, "easeType", "easeInOutSine", "onUpdate", "OnUpdateDouble", "onUpdateTarget", gameObject));
		
		float s = 0.8f;
		iTween.ScaleTo(hintGameObject, iTween.Hash("scale", new Vector3(s, s, s), "easeType", "easeInOutExpo", "time", t, "delay", t));
		s = 1;
		iTween.ScaleTo(hintGameObject, iTween.Hash("scale", new Vector3(s, s, s), "easeType", "easeInOutExpo", "time", t, "delay", t*2));
		
		
		iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0, "time", t, "delay", t*3, "includeChildren", false, "easeType", "easeInOutSine", "onUpdate", "OnUpdateDouble", "onUpdateTarget", gameObject));
		
		// A tween with no scale works as a timer: it starts at 0.4 seconds, lasts 0.5, and calls
		// completedAnimating at 0.9 seconds.
		iTween.ScaleTo(gameObject, iTween.Hash("time", t*5, "delay", t*4, "oncomplete", "completedAnimating", "oncompletetarget", hintsController.gameObject));
	}
	
	void OnUpdateDouble (float value )
	{
		ChangeAlphaColor(hintGameObject, value);
	}
}
