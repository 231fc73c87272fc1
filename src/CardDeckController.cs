/*
 * Deals cards from the deck to the player, split and dealer hands, and keeps the on-table deck in
 * step. dealController clones the top card, draws its value, gives it to a hand and tweens it into
 * place. That tween's completion calls finishedDealing, which uses the card counts to choose the
 * next hand, alternating player and dealer in the opening deal. When no more cards are due it
 * calls gameController.finishedDealingCards. If the deck is empty, the pending hand is stored and
 * the shuffler runs; continueDealing later resumes with that hand. activeCardsController marks the
 * hand in play, and the winning-mode draw reads its score.
 */
using UnityEngine;

public class CardDeckController : MonoBehaviour {

	[HideInInspector]
	public CardDeck cardDeck;
	
	public GameObject topCard;
	/// <summary>
	/// Top card position at Start, used as the full-deck end of the lerp in topCardPosition.
	/// </summary>
	Vector3 topCardStartingPos;
	public GameObject lastCard;
	
	public GameObject cardShadow;
	public GameObject cardSide;
	
	public PlayerCardsController playerCardsController;
	public SplitCardsController splitCardsController;
	public DealerCardsController dealerCardsController;
	
	public GameController gameController;
	public CardsShufflerController cardsShufflerController;

	public bool winningMode;
	int generatedCards = 0;
	
	public ServerWinningModeController serverWinningModeController;
	
	CardsController dealingCardsController;
	
	[HideInInspector]
	public CardsController activeCardsController;
	
	// Use this for initialization
	void Start () {
		cardDeck = new CardDeck();
		topCardStartingPos = topCard.transform.position;
		winningMode = serverWinningModeController.WinningMode();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// The on-table topCard serves as a template: it is moved to the shrinking deck's current top,
	/// its tweens are stopped, and it is cloned. The clone is shifted by the parent position into
	/// world space and by -500 on z before being reparented.
	/// </summary>
	GameObject prepareTopCard () {
		generatedCards++;
	
		topCard.transform.position = topCardPosition();
		iTween.Stop(topCard);
		GameObject newCard = (GameObject)Instantiate(topCard);
		newCard.transform.position += topCard.transform.parent.position;
		newCard.transform.position += new Vector3 (0.0f, 0.0f, -500.0f);
		
		// On the last card the template is hidden, so the deck looks empty.
		if(cardDeck.isLastCard()){
			hideTopCard();
		}
		
		Card cardType = null;
		
		// In winning mode a draw above 0.6 (a 0.4 chance) picks the card by the active hand's
		// score: a losing card for the dealer, a winning card for any other hand. For example,
		// 0.75 gives a chosen card and 0.3 gives a normal nextCard.
		float winningModeProbability = 0.4f;
		float number = Random.Range(0.0f, 1.0f);
		
		if(winningMode && number > 1.0f - winningModeProbability){
			if (activeCardsController == dealerCardsController){
				cardType = cardDeck.nextLosingCard(activeCardsController.score);
			}else{
				cardType = cardDeck.nextWinningCard(activeCardsController.score);
			}
		}
		else {
			cardType = cardDeck.nextCard();
		}
		
		CardGameObject cardGameObject = newCard.GetComponent<CardGameObject>();
		
		// Only type and value are copied onto the clone's card before its sprite is refreshed.
		cardGameObject.card.cardType = cardType.cardType;
		cardGameObject.card.cardValue = cardType.cardValue;
		
		cardGameObject.UpdateSprite();
		
		newCard.transform.parent = topCard.transform.parent;
		return newCard;
	}
	
	public Vector3 topCardPosition() {
		// This is the fraction of the deck already used, with a float cast so it is not truncated
		// to 0. With deckSize 52 and 39 left it is 13/52 = 0.25, so the top card sits a quarter of
		// the way toward lastCard.
		float currentPosition = (float)(cardDeck.deckSize - cardDeck.deck.Count)/cardDeck.deckSize;
		
		float newXPosition = Mathf.Lerp(topCardStartingPos.x, lastCard.transform.position.x, currentPosition);
		float newYPosition = Mathf.Lerp(topCardStartingPos.y, lastCard.transform.position.y, currentPosition);
		
		return new Vector3(newXPosition, newYPosition, topCard.transform.position.z);
	}
	
	public void dealInitialCards() {
		generatedCards = 0;
		dealPlayer();
	}
	
	/// <summary>
	/// The hand is set as active before drawing, so the winning-mode draw uses its score.
	/// </summary>
	public void dealController(CardsController cardsController) {
		activeCardsController = cardsController;
		
		// With an empty deck no card is dealt now. The hand is remembered for continueDealing,
		// which the shuffle later triggers.
		if(cardDeck.noCardLeft()) {
			dealingCardsController = cardsController;
			cardsShufflerController.shuffle();
		}
		else {
			GameObject newCard = prepareTopCard();
			
			cardsController.acceptCard(newCard);
			cardsController.moveCards();
			
			// The counter moves only from the second card on.
			if (cardsController.cards.Count > 1) {
				cardsController.moveCounter();
			}
			
			// oncompleteparams passes this hand to finishedDealing, where it is cast back.
			iTween.MoveTo(newCard, iTween.Hash("position", cardsController.finalCardPosition(newCard),
                      "easeType", "easeInOutExpo",
                      "time", 1,
                      "oncomplete", "finishedDealing",
                      "oncompletetarget", this.gameObject,
                      "oncompleteparams", cardsController));
			iTween.RotateTo(newCard, iTween.Hash("rotation", cardsController.nextCardRotation(),
                                                                "easeType", "easeInOutExpo",
                                                                "time", 1));
			gameController.soundsController.playCardHit();
		}
	}
	
	public void finishedDealing(UnityEngine.Object info) {
		CardsController cardsController = (CardsController) info;
		cardsController.showCounter();
		
		// While the dealer is active with exactly two cards, its score and counter are not
		// refreshed, so they exclude that second opening card until later.
		if(!(dealerCardsController.cards.Count == 2 && activeCardsController == dealerCardsController)){
			cardsController.refreshCounter();
		}
		
		if(cardsController == playerCardsController) {
			// On the player's second card with split enabled, the split hand is dealt.
			// dealController makes the split hand active, so active is set back to the player, and
			// the split cards are dimmed.
			if(playerCardsController.cards.Count == 2 && splitCardsController.splitEnabled()){
				dealSplit();
				activeCardsController = playerCardsController; 
				
				splitCardsController.dimmCards();
			}
			else if(playerCardsController.cards.Count <= 2){
				dealDealer();
			}
			else{
				gameController.finishedDealingCards();
			}
		}
		else {
			// This branch covers both dealer and split cards: while the dealer has fewer than two,
			// the player is dealt next.
			if(dealerCardsController.cards.Count < 2){
				dealPlayer();
			}
			else{
				gameController.finishedDealingCards();
			}
		}
	}
	
	public void dealPlayer(){
		dealController (playerCardsController);
	}
	
	public void dealSplit(){
		dealController (splitCardsController);
	}
	
	public void dealDealer(){
		dealController (dealerCardsController);
	}
	
	public void startDealerRoutine() {
		// unfoldCard receives the game controller and the name of the method to call when it
		// finishes.
		dealerCardsController.unfoldCard(gameController.gameObject, "finishedDealingCards");
		
		splitCardsController.undimmCards();
		playerCardsController.undimmCards();
	}
	
	/// <summary>
	/// Resumes with the hand stored when the deck ran out; any other value deals to the dealer.
	/// </summary>
	public void continueDealing() {
		if(dealingCardsController == playerCardsController) {
			dealPlayer();
		}
		else if (dealingCardsController == splitCardsController){
			dealSplit();
		}
		else {
			dealDealer();
		}
	}
	
	public void showTopCard() {
		setTopCardShown (true);
	}
	
	public void hideTopCard() {
		setTopCardShown (false);
	}
	
	/// <summary>
	/// Toggles the deck's side and shadow and sets the template's sprites to white at alpha 1 or 0.
	/// </summary>
	public void setTopCardShown(bool show){
		cardSide.SetActive(show);
		cardShadow.SetActive(show);
	
		CardGameObject cardInfo = topCard.GetComponent<CardGameObject>();
		
		cardInfo.frontSprite.color = new Color(1.0f, 1.0f, 1.0f, (show)?1:0);
		cardInfo.backSprite.color = new Color(1.0f, 1.0f, 1.0f, (show)?1:0);
	}
	
	/// <summary>
	/// Splits the opening pair: the second player card stops being draggable, flies to the split
	/// hand's reference card, and moves between the lists at once. The player then gets a new card
	/// while the split hand is dimmed.
	/// </summary>
	public void initialSplit() {
		GameObject transferingCard = (GameObject)playerCardsController.cards[1];

		tk2dUIDragItemOnlyX dragItem = transferingCard.GetComponent<tk2dUIDragItemOnlyX>();
		dragItem.isDraggable = false;

		iTween.MoveTo(transferingCard, splitCardsController.referenceCard.transform.position, 1.0f);
		splitCardsController.cards.Add(transferingCard);
		playerCardsController.cards.Remove(transferingCard);
		
		dealPlayer();
		
		splitCardsController.dimmCards();
	}
	
	/// <summary>
	/// When the top hand is lost during a split, its cards are collected, the split hand moves up
	/// and is undimmed, and play passes to it.
	/// </summary>
	public void topHandLost() {
		cardsShufflerController.collectCards(playerCardsController);
		splitCardsController.moveCardsAndCounterUp();
		splitCardsController.undimmCards();
		
		playerCardsController.hideCounter();
		
		activeCardsController = splitCardsController;
	}
	
	/// <summary>
	/// If the player hand still holds cards only the split hand is cleared; otherwise both are gone
	/// and the round finishes.
	/// </summary>
	public void bottomHandLost() {
		if(playerCardsController.cards.Count > 0) {
			cardsShufflerController.collectCards(splitCardsController);
			playerCardsController.undimmCards();
			splitCardsController.hideCounter();
		}
		else {
			gameController.doFinishingRoutine();
		}
	}
	
	/// <summary>
	/// Passes play from the player hand to the split hand by swapping which one is dimmed.
	/// </summary>
	public void switchHands() {
		playerCardsController.dimmCards();
		splitCardsController.undimmCards();
		activeCardsController = splitCardsController;
	}

	public void bratek()
	{	
	}
}
