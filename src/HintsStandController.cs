/*
 * Plays a short pulse on the hint object: it fades in, shrinks to 0.8, grows back to full size,
 * fades out, and then reports completion. Each step lasts 0.1 s and starts at a multiple of that,
 * so the phases run back to back.
 */
using UnityEngine;

public class HintsStandController : HintsParentController {
	
	
	public override void Start () {
		base.Start();
	}
	
	public override void animate() {
		// Stopping older tweens and resetting the scale lets animate restart cleanly if it is
		// called while a previous pulse is still running.
		iTween.Stop(hintGameObject);
		hintGameObject.transform.localScale = Vector3.one;
		
		float animationTime = 0.1f;
		
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1,
			"time", animationTime, "delay",0,
			"includeChildren",false,
			"easeType", "easeInOutSine",
			"onUpdate", "OnUpdateStand", "onUpdateTarget", gameObject));
		
		float targetScale = 0.8f;
		iTween.ScaleTo(hintGameObject,iTween.Hash("scale",new Vector3(targetScale,targetScale,targetScale)
		,"easeType", "easeInOutExpo", "time",animationTime,"delay",animationTime));
		
		
		targetScale = 1f;
		iTween.ScaleTo(hintGameObject,iTween.Hash("scale",new Vector3(targetScale,targetScale,targetScale)
		,"easeType", "easeInOutExpo", "time",animationTime,"delay",animationTime*2.0f));
		
		iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0,
			"time", animationTime, "delay", animationTime*3.0f,
			"includeChildren",false,
			"easeType", "easeInOutSine",
			"onUpdate", "OnUpdateStand", "onUpdateTarget", gameObject));
		
		// This tween is used for its oncomplete callback. It starts at 0.4 s and lasts 0.5 s, so
		// completedAnimating fires on the hints controller's object at about 0.9 s.
		iTween.ScaleTo (gameObject, iTween.Hash ("time", animationTime*5.0f, "delay",  animationTime*4.0f,
			"oncomplete", "completedAnimating", "oncompletetarget", hintsController.gameObject));
	}  
	
	/// <summary>
	/// iTween calls this by name on each frame of both ValueTo tweens, passing the eased 0..1 value
	/// as the alpha.
	/// </summary>
	private void OnUpdateStand(float value) {
		ChangeAlphaColor(hintGameObject,value);
	}
	
	private void Update () {
	}
	
}
