/*
 * Lays out the second hand created by a split. Cards sit 50 units apart from referenceCard, raised
 * 70 when the player hand is empty. moveCardsAndCounterUp shifts the existing cards and the
 * counter up by the same 70 at once.
 */
using UnityEngine;

public class SplitCardsController : CardsController {
	
	public override void Start () {
		base.Start();
	}
	
	private void Update () {
	}
	
	public override Vector3 finalCardPosition(GameObject card) {
		bool playerHandEmpty = gameController.cardDeckController.playerCardsController.cards.Count == 0;
		
		return new Vector3(referenceCard.transform.position.x + 50 * (cards.Count-1), 
			referenceCard.transform.position.y + (playerHandEmpty ? 70:0), -110 - cards.Count * 0.01f);
	}
	
	public bool splitEnabled() {
		return cards.Count > 0;
	}
	
	public void moveCardsAndCounterUp() {
		foreach(GameObject card in cards) {
			card.transform.position += new Vector3(0,70,0);
		}
		counter.transform.position += new Vector3(0,70,0);
	}
	
	public override void moveCounter() {
		iTween.MoveBy(counter,new Vector3(50,0,0),1);
	}
	
}
