/*
 * Base for the hints: holds the hint's game object, finds the HintsController on the same game
 * object, and changes the alpha of a whole sprite hierarchy. Subclasses override animate, and each
 * pass is expected to end by calling the controller's completedAnimating.
 */
using UnityEngine;

public class HintsParentController : MonoBehaviour 
{
	public GameObject hintGameObject;
	
	protected HintsController hintsController;

	public virtual void Start()
	{
		// The controller is looked up on this same GameObject, so the hint components and
		// HintsController must share it.
		hintsController = gameObject.GetComponent<HintsController>();
	
	}
	
	void Update()
	{
	}
	
	
	/// <summary>
	/// Recurses through all children; only objects with a tk2dBaseSprite change, and each keeps its
	/// colour while taking the new alpha.
	/// </summary>
	protected void ChangeAlphaColor(GameObject g, float value)
	{
		tk2dBaseSprite sprite = g.GetComponent<tk2dBaseSprite>();
		if(sprite)
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, value);
		
		foreach(Transform tr in g.transform)
			ChangeAlphaColor(tr.gameObject, value);
	}
	
	public virtual void animate()
	{
	}
	
}
