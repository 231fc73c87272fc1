/*
 * Places, turns and slides the dealer's cards relative to a reference card. The second card is
 * dealt turned by 180 degrees and placed further back, and unfoldCard later turns it back and
 * calls a given method when that finishes.
 */
using UnityEngine;

public class DealerCardsController : CardsController 
{
	public override void Start()
	{
		base.Start();
	}
	
	void Update()
	{
	}
	
	public override Vector3 finalCardPosition(GameObject card)
	{
		// Depth falls by 10 for each card already held, except the second card, which gets 100
		// added: the first card goes to -100, the second to -10 and the third to -120.
		bool isHidden = cards.Count == 1;
		return new Vector3(referenceCard.transform.position.x, referenceCard.transform.position.y, -100 - cards.Count*10 + (isHidden ? 100 : 0));
	}
	
	public override Vector3 nextCardRotation()
	{
		Vector3 v = referenceCard.transform.rotation.eulerAngles;
		// Keeps the reference card's x and z angles; only the y angle changes, to 180 when the
		// hand holds two cards and to 0 otherwise.
		return new Vector3(v.x, cards.Count == 2 ? 180 : 0, v.z);
	}	
	
	public override void moveCards()
	{
		foreach(GameObject c in cards)
			iTween.MoveBy(c, iTween.Hash("amount", new Vector3(50, 0, 0), "easeType", "easeInOutExpo", "time", 1));
	}
	
	public void unfoldCard(GameObject target, string functionName)
	{
		gameController.soundsController.playCardHit();
		Vector3 v = referenceCard.transform.rotation.eulerAngles;
		v = new Vector3(v.x, 0, v.z);
		// Turns card index 1 back to y = 0 over one second and, when done, calls functionName on
		// target, so the caller decides what follows the reveal.
		iTween.RotateTo((GameObject)cards[1], iTween.Hash("rotation", v, "easeType", "easeInOutExpo", "time", 1, "oncomplete", functionName, "oncompletetarget", target));
	}
	
}
