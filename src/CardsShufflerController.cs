/*
 * Gathers played cards into a discard pile and runs the reshuffle when the deck is empty.
 * collectCards moves a hand's cards into this list and tweens them to referenceCard.
 * collectAllCards does that for all three hands, zeroes the scores and hides the counters, then
 * uses a one-second tween on itself as a timer that calls finishedCollectingCards. shuffle saves
 * the game state, switches to ShufflingCards and reorders the data deck. transferCardsToDeck then
 * flies the pile to the deck 0.2 s apart, destroys each card, restores the state and resumes
 * dealing through continueDealing.
 */
using UnityEngine;
using System.Collections;

public class CardsShufflerController : MonoBehaviour {

	public GameObject referenceCard;
	public CardDeckController cardDeckController;
	public GameController gameController;
	public bool shuffling;
	public ResultsController resultsController;
	
	public ArrayList cards;
	public GameState lastGameState;
	
	// Use this for initialization
	void Start () {
		cards = new ArrayList ();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void stopAllCards() {
		foreach(GameObject card in cards) {
			iTween.Stop(card);
		}
	}
	
	/// <summary>
	/// Cards accumulate across calls, and every held card, including earlier ones, is tweened to
	/// the pile again. The hand keeps its score, so a hand that busted during a split still counts
	/// as lost in the final count.
	/// </summary>
	public void collectCards(CardsController cardsController) {
		foreach(GameObject card in cardsController.cards) {
			cards.Add (card);
		}
		
		// The hand's list is emptied after copying, while its score is left untouched.
		cardsController.cards.Clear ();
		
		foreach(GameObject card in cards) {
			iTween.MoveTo(card, iTween.Hash("position", referenceCard.transform.position,
			                                "duration", 1));
			iTween.RotateTo(card, iTween.Hash("rotation", referenceCard.transform.rotation.eulerAngles,
			                                  "duration", 1));
		}
	}
	
	public void collectAllCards() {
		gameController.soundsController.playCollect();
		
		collectCards(cardDeckController.playerCardsController);
		collectCards(cardDeckController.dealerCardsController);
		collectCards(cardDeckController.splitCardsController);
		
		// A zero score makes resultForHand treat a hand as not present in the next round.
		cardDeckController.playerCardsController.score = 0;
		cardDeckController.dealerCardsController.score = 0;
		cardDeckController.splitCardsController.score = 0;
		
		cardDeckController.playerCardsController.hideCounter();
		cardDeckController.dealerCardsController.hideCounter();
		cardDeckController.splitCardsController.hideCounter();
		
		// Any tween still running on this object is stopped, so only the new timer's callback
		// remains pending.
		iTween.Stop(this.gameObject);
		
		// RotateBy is used here only for its one-second duration and completion callback.
		iTween.RotateBy(this.gameObject, iTween.Hash("duration", 1,
                                                         "oncomplete", "finishedCollectingCards",
		                                         "oncompletetarget", gameController.gameObject));
	}
	
	public void shuffle() {
		gameController.soundsController.playShuffler();
		// The state is saved so finishedShuffling can restore it once the pile is back in the
		// deck.
		lastGameState = gameController.gameState;
		gameController.gameState = GameState.ShufflingCards;
		cardDeckController.cardDeck.Shuffle();
		resultsController.showShufflingCards();
	}
	
	public void transferCardsToDeck() {
		int i = 0;
		foreach(GameObject card in cards) {
			iTween.Stop(card);
			// Card i starts after i*0.2 s, so with 5 cards the last starts at 0.8 s. All fly to
			// the deck-top position computed now, and each is destroyed when its rotation ends.
			iTween.MoveTo(card, iTween.Hash("delay", i*0.2,
			                                "position", cardDeckController.topCardPosition(),
			                                "duration", 1));
			iTween.RotateTo(card, iTween.Hash("delay", (i++)*0.2,
			                                  "rotation", cardDeckController.topCard.transform.rotation.eulerAngles,
			                                  "duration", 1,
			                                  "oncomplete", "destroyObject",
			                                  "oncompleteparams", card,
			                                  "oncompletetarget", this.gameObject));
		}
		// The list is cleared right after scheduling; the tweens still hold their own cards.
		cards.Clear ();
		
		iTween.Stop(this.gameObject);
		// i now equals the card count, so with 10 cards finishedShuffling runs after a 2 s delay
		// plus the 1 s duration.
		iTween.RotateTo(this.gameObject, iTween.Hash("delay", i*0.2,
		                                             "duration", 1,
		                                             "oncomplete", "finishedShuffling",
		                                             "oncompletetarget", this.gameObject));
		// This separate one-second tween calls showTopCard on the deck, independent of the pile's
		// timing.
		iTween.MoveTo(this.gameObject, iTween.Hash("duration", 1,
		                                           "oncomplete", "showTopCard",
		                                           "oncompletetarget", cardDeckController.gameObject));
	}
	
	public void destroyObject(GameObject obj) {
		Destroy(obj);
	}
	
	/// <summary>
	/// Restores the pre-shuffle state and resumes dealing for the hand that was waiting on an empty
	/// deck.
	/// </summary>
	public void finishedShuffling() {
		gameController.gameState = lastGameState;
		cardDeckController.continueDealing ();
	}
}
