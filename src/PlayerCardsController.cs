/*
 * Lays out the player's hand and decides whether it may be split. Cards fan out from referenceCard
 * 50 units apart, with z lowered 0.01 per card. canSplit holds only when all of these are true:
 * exactly two cards, card values above 10 counted as 10 and equal, an empty split hand, and a
 * score of at least half the coin total. enableSplit and disableSplit toggle dragging on the
 * second card.
 */
using UnityEngine;

public class PlayerCardsController : CardsController {
	public CoinCounterController coinCounterController;
	public ScoreController scoreController;
	
	public override void Start () {
		base.Start();
	}
	
	private void Update () {
	}
	
	public override Vector3 finalCardPosition(GameObject card) {
		// With cards.Count of 1 the card sits at the reference x with z -100.01. With 2 it sits 50
		// to the right at z -100.02.
		return new Vector3(referenceCard.transform.position.x + 50 * (cards.Count-1), referenceCard.transform.position.y, -100 - cards.Count * 0.01f);
	}
	
	public override void moveCounter() {
		// During a split the counter stays where it is. Otherwise it shifts 50 right over 1 s to
		// follow the hand.
		iTween.MoveBy(counter,new Vector3(
			gameController.gameState == GameState.Splitting ? 0 : 50,
			0,0),1);
	}
	
	public bool canSplit() {
		bool hasTwoCards = cards.Count == 2;
		if(hasTwoCards && gameController.cardDeckController.splitCardsController.cards.Count == 0) {
			CardGameObject card1 = ((GameObject)cards[0]).GetComponent<CardGameObject>();
			int card1Value = (int)card1.card.cardValue;
			card1Value = Mathf.Min(card1Value,10);
			CardGameObject card2 = ((GameObject)cards[1]).GetComponent<CardGameObject>();
			int card2Value = (int)card2.card.cardValue;
			card2Value = Mathf.Min(card2Value,10);
			bool cardsHaveSameValue = card1Value == card2Value;
			// Integer division, so a coin total of 75 needs a score of at least 37.
			bool enoughMoney = scoreController.score >= coinCounterController.totalAmount /2;
			return cardsHaveSameValue && enoughMoney;
		}
		return false;
	} 
	
	public void enableSplit() {
		tk2dUIDragItemOnlyX dragItem2 = ((GameObject)cards[1]).GetComponent<tk2dUIDragItemOnlyX>();
		dragItem2.isDraggable = true;
	}
	
	public void disableSplit() {
		tk2dUIDragItemOnlyX dragItem2 = ((GameObject)cards[1]).GetComponent<tk2dUIDragItemOnlyX>();
		dragItem2.isDraggable = false;
	}
	
	public override Vector3 nextCardRotation () {
		return referenceCard.transform.rotation.eulerAngles;
	}
	
	public override void moveCards() {
	}
	
	
}
