/*
 * Runs the round as a state machine on gameState. Other controllers call these handlers when their
 * animations end, and each handler acts only in the states it expects, so repeated or out-of-order
 * calls change nothing. The usual path runs DropCoins, CoinDropped, AddingCoins, DealingCards,
 * Gameplay, ShowingDealersCards, ShowingResult, CollectingCards, then back to DropCoins. Doubling
 * and Splitting branch off Gameplay and return to it through finishedDealingCards.
 */
using UnityEngine;
using System.Collections;

public class GameController : MonoBehaviour 
{
	public HintsController hintsController;
	public BlackjackController blackjackController;
	public CoinController coinController;
	public CardDeckController cardDeckController;
	public ResultsController resultsController;
	public PlayerCardsController playerCardsController;
	public DealerCardsController dealerCardsController;
	public CardsShufflerController cardsShufflerController;
	public SoundsController soundsController;
	public GameState gameState = GameState.DropCoins;
	
	void Start()
	{
		gameState = GameState.DropCoins;
		hintsController.hintsCoinController.showHint();
	}
	
	/// <summary>
	/// Reached from the coin counter on every accepted chip; only the first chip of a round moves
	/// the game to CoinDropped and swaps the coin hint for the action hints.
	/// </summary>
	public void finishedDroppingFirstCoin()
	{
		if(gameState == GameState.DropCoins)
		{
			gameState = GameState.CoinDropped;
			hintsController.hintsCoinController.hideHint();
			hintsController.showHitStandDoubleRoutine();
		}
	}
	
	public void finishedDroppingCoins()
	{
		if(gameState == GameState.CoinDropped)
		{
			gameState = GameState.AddingCoins;
			hintsController.hideHitStandDoubleRoutine();
			// Hands the table chips to the blackjack controller, then slides the tray and the
			// score away.
			blackjackController.addCoins(coinController.droppedCoins);
			coinController.hideCoins();
			coinController.scoreController.goDown();
		}
	}
	
	public void finishedAddingCoins()
	{
		if(gameState == GameState.AddingCoins)
		{
			gameState = GameState.DealingCards;
			cardDeckController.dealInitialCards();	
		}
		else if(gameState == GameState.Doubling)
		{
			// While doubling, exactly one player card is dealt; the state stays Doubling so
			// finishedDealingCards takes its Doubling branch.
			cardDeckController.dealPlayer();	
		}
	}
	
	public void doFinishingRoutine()
	{
		hintsController.hideHitStandDoubleRoutine();
		gameState = GameState.ShowingResult;
		// countAll returns the text, the score change and the coin direction.
		ArrayList statements = CardDeckControllerHelper.countAll(playerCardsController, cardDeckController.splitCardsController, dealerCardsController, coinController.coinCounterController.totalAmount);
		string text = (string)statements[0];
		int scoreToAdjust = (int)statements[1];
		CoinsDirection coinsDirection = (CoinsDirection)statements[2];
		
		resultsController.showText(text);
		
		// If the direction matches none of these cases, no chips are moved, but the score is still
		// adjusted.
		switch(coinsDirection)
		{
		case CoinsDirection.Both:
			coinController.giveCoinsToBoth();
			soundsController.playDraw();
			break;			
		case CoinsDirection.Dealer:
			coinController.giveCoinsToDealer();
			soundsController.playLose();
			break;
		case CoinsDirection.Player:
			coinController.giveCoinsToPlayer();
			soundsController.playWin();
			break;
		}
		
		coinController.scoreController.score += scoreToAdjust;			
	}
	
	public void finishedDealingCards()
	{
		// Both the initial deal and a split end here and return the game to Gameplay.
		if(gameState == GameState.DealingCards || gameState == GameState.Splitting)
		{
			gameState = GameState.Gameplay;
			
			hintsController.showHitStandDoubleRoutine();
			
			if(cardDeckController.splitCardsController.splitEnabled())
			{
				// With a split, losing both hands ends the round. A single lost hand is marked and
				// play continues on the other hand; a top hand already discarded is not lost again.
				if(CardDeckControllerHelper.resultForHand(cardDeckController.splitCardsController, dealerCardsController) == HandResult.Lost
					&& CardDeckControllerHelper.resultForHand(playerCardsController, dealerCardsController) == HandResult.Lost)
				{
					doFinishingRoutine();
				}				
				else if(playerCardsController.cards.Count > 0 && CardDeckControllerHelper.resultForHand(playerCardsController, dealerCardsController) == HandResult.Lost)
				{
					cardDeckController.topHandLost();
				}
				else if(CardDeckControllerHelper.resultForHand(cardDeckController.splitCardsController, dealerCardsController) == HandResult.Lost)
				{
					cardDeckController.bottomHandLost();
					didStand();
				}
			}
			else
			{
				if (CardDeckControllerHelper.resultForHand(playerCardsController, dealerCardsController) == HandResult.Lost) {
					doFinishingRoutine();
				}
				else if (cardDeckController.activeCardsController == dealerCardsController && playerCardsController.canSplit()) {
					playerCardsController.enableSplit();
				}
				else {
					playerCardsController.disableSplit();
				
				}
				
		
			}
		}
		else if(gameState == GameState.ShowingDealersCards)
		{
			// Each dealer card calls back here: the dealer keeps drawing below 17, so a score of
			// 15 deals again and 18 finishes the round.
			dealerCardsController.refreshCounter();
			if(dealerCardsController.score < 17)
			{
				gameState = GameState.ShowingDealersCards;
				cardDeckController.dealDealer();	
			}
			else
				doFinishingRoutine();
		}
		else if(gameState == GameState.Doubling)
		{
			// Gameplay is set first so that didStand, which acts only in Gameplay, accepts the
			// automatic stand after the single doubled card.
			gameState = GameState.Gameplay;
			if(CardDeckControllerHelper.resultForHand(playerCardsController, dealerCardsController) == HandResult.Lost)
			{
				doFinishingRoutine();
			}
			else
			{
				didStand();
			}
		}
	}
	
	public void doubleTapped()
	{
		if(gameState == GameState.Gameplay)
		{
			// Moving to DealingCards blocks further taps until the card lands and
			// finishedDealingCards returns the game to Gameplay.
			gameState = GameState.DealingCards;
			hintsController.hideHitStandDoubleRoutine();
		
			// The card goes to the split hand when that hand is active, otherwise to the player's
			// hand.
			if(cardDeckController.activeCardsController == cardDeckController.splitCardsController)
			{
				cardDeckController.dealSplit();		
			}
			else
			{
				cardDeckController.dealPlayer();		
			}
		}
	}
	
	public void finishedShowingResult()
	{
		if(gameState == GameState.ShowingResult)
		{
			gameState = GameState.CollectingCards;
			cardsShufflerController.collectAllCards();	
		}
		else if(gameState == GameState.ShufflingCards)
		{
			// In ShufflingCards the state is left unchanged here.
			cardsShufflerController.transferCardsToDeck();	
		}
	}
	
	public void didDouble()
	{
		if(gameState == GameState.Gameplay)
		{
			if(coinController.canDouble())
			{
				gameState = GameState.Doubling;
				hintsController.hideHitStandDoubleRoutine();
				// The coin controller duplicates the bet and later calls finishedAddingCoins,
				// which deals the single doubled card.
				coinController.giveCoinsFromBoth();
			}
		}
	}
	
	public void didStand()
	{
		if(gameState == GameState.Gameplay)
		{
			// With a split, standing on the first hand switches to the other hand and stays in
			// Gameplay; only standing on the last hand starts the dealer's turn.
			if(cardDeckController.splitCardsController.splitEnabled() && cardDeckController.activeCardsController==cardDeckController.playerCardsController)
			{
				cardDeckController.switchHands();
			}
			else
			{
				hintsController.hideHitStandDoubleRoutine();
				gameState = GameState.ShowingDealersCards;
				cardDeckController.startDealerRoutine();
			}
		}
	}
	
	public void finishedCollectingCards()
	{
		if(gameState == GameState.CollectingCards)
		{
			gameState = GameState.DropCoins;
			coinController.showCoins();
			coinController.scoreController.goUp();
			hintsController.hintsCoinController.showHint();
			
			// Game over is shown only when the score is exactly 0.
			if(coinController.scoreController.score == 0)
			{
				coinController.scoreController.timeoutController.showGameOver();
			}
		}
	}
	
	public void splitInitiated()
	{
		if(gameState == GameState.Gameplay)
		{
			gameState = GameState.Splitting;
			hintsController.hideHitStandDoubleRoutine();
			cardDeckController.initialSplit();
			soundsController.playSplit();
		}
	}
	
	void Update()
	{		
	}
}
