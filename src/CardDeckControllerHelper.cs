/*
 * Static scoring for a round. resultForHand rates one hand against the dealer, and countAll
 * combines the main and split results into a message, a payout and a coin direction. countAll
 * returns an untyped ArrayList whose order callers depend on: index 0 is the translated message,
 * index 1 the money as a boxed int, and index 2 the CoinsDirection. The Start and Update methods
 * are empty, so the statics do all the work.
 */
using UnityEngine;
using System.Collections;

public class CardDeckControllerHelper : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Check order matters. Score 0 means no hand. A bust loses even if the dealer also busts.
	/// Equal scores draw before 21 counts as Blackjack. A higher dealer score loses only when the
	/// dealer is on 17 or above; otherwise the result is the enum's zero value.
	/// </summary>
	public static HandResult resultForHand(CardsController cardsController, CardsController dealerCardsController) {
		HandResult result;
		
		int dealerScore = dealerCardsController.score;
		int score = cardsController.score;
		
		if(score == 0) result = HandResult.NotPresent;
		else if(score > 21) result = HandResult.Lost;
		else if(score == dealerScore) result = HandResult.Draw;
		else if(score == 21) result = HandResult.Blackjack;
		else if (dealerScore > 21) result = HandResult.Won;
		else if(score < dealerScore && dealerScore >= 17) result = HandResult.Lost;
		else if(score > dealerScore) result = HandResult.Won;
		else {
			// For example, score 15 against dealer 16 is not equal, not 21 and not over a busted
			// dealer. It is lower, but the dealer is under 17, and it is not higher, so it reaches
			// this branch.
			result = 0;
		}
		return result;
		
	}
	
	public static  ArrayList countAll(CardsController firstHandController, CardsController secondHandController, CardsController dealerHandController, int moneyInCenter){
		ArrayList statements = new ArrayList();
		
		string message = LanguageController.TranslateString("DRAW!!!");
		
		// The defaults form a draw: half the center with direction Both. They stand whenever no
		// case matches, such as when the first hand is not present or has the zero result.
		int money = moneyInCenter / 2;
		
		CoinsDirection coinsDirection = CoinsDirection.Both;
		
		HandResult firstHandResult = resultForHand(firstHandController, dealerHandController);
		HandResult secondHandResult = resultForHand(secondHandController, dealerHandController);
		
		
		// With no split hand the single-hand payouts apply. With a center of 100: win 100,
		// blackjack 150, draw 50, loss 0. A draw keeps direction Both.
		if(secondHandResult == HandResult.NotPresent){
			switch(firstHandResult){
			case HandResult.Won:
				message = LanguageController.TranslateString("You win!");
				coinsDirection = CoinsDirection.Player;
				money = moneyInCenter;
				break;
			case HandResult.Lost:
				message = LanguageController.TranslateString("You lost!");
				coinsDirection = CoinsDirection.Dealer;
				money = 0;
				break;
			case HandResult.Draw:
				message = LanguageController.TranslateString("Draw!");
				money = moneyInCenter / 2;
				break;
			case HandResult.Blackjack:
				message = LanguageController.TranslateString("Blackjack!");
				coinsDirection = CoinsDirection.Player;
				money = (int) (moneyInCenter * 1.5f);
				break;
			}
		}
		else{
			// With a split, each pair of results pays between the single-hand amounts, and the
			// table is symmetric in the two hands. With a center of 100: win and draw 75, draw and
			// loss 25, blackjack and win 125. Mixed outcomes keep direction Both; only
			// all-positive pairs go to Player and a double loss goes to Dealer.
			if(secondHandResult == HandResult.Won) {
				switch(firstHandResult){
				case HandResult.Won:
					message = LanguageController.TranslateString("Double win!");
					coinsDirection = CoinsDirection.Player;
					money = moneyInCenter;
					break;
				case HandResult.Lost:
					message = LanguageController.TranslateString("Win and lose!");
					money = moneyInCenter / 2;
					break;
				case HandResult.Draw:
					message = LanguageController.TranslateString("Win and draw!");
					// The int cast truncates, so a center of 30 gives 22.5, which becomes 22.
					money = (int) (moneyInCenter * 0.75f);
					break;
				case HandResult.Blackjack:
					message = LanguageController.TranslateString("Blackjack and win!");
					coinsDirection = CoinsDirection.Player;
					money = (int) (moneyInCenter * 1.25f);
					break;
				}
			}
			if(secondHandResult == HandResult.Lost) {
				switch(firstHandResult){
				case HandResult.Won:
					message = LanguageController.TranslateString("Win and lose!");
					money = moneyInCenter / 2;
					break;
				case HandResult.Lost:
					message = LanguageController.TranslateString("You lose!");
					coinsDirection = CoinsDirection.Dealer;
					money = 0;
					break;
				case HandResult.Draw:
					message = LanguageController.TranslateString("Draw and lose!");
					money = (int) (moneyInCenter * 0.25f);
					break;
				case HandResult.Blackjack:
					message = LanguageController.TranslateString("Blackjack and Lost!");
					money = (int) (moneyInCenter * 0.75f);
					break;
				}
			}
			// These ifs are not chained, but at most one can match because secondHandResult has a
			// single value.
			if(secondHandResult == HandResult.Draw) {
				switch(firstHandResult){
				case HandResult.Won:
					message = LanguageController.TranslateString("Win and draw!");
					money = (int) (moneyInCenter * 0.75f);
					break;
				case HandResult.Lost:
					message = LanguageController.TranslateString("Draw and lose!");
					money = (int) (moneyInCenter * 0.25f);
					break;
				case HandResult.Draw:
					message = LanguageController.TranslateString("Draw!");
					money = (int) (moneyInCenter * 0.5f);
					break;
				case HandResult.Blackjack:
					message = LanguageController.TranslateString("Blackjack and draw!");
					money = moneyInCenter;
					break;
				}
			}
			if(secondHandResult == HandResult.Blackjack) {
				switch(firstHandResult){
				case HandResult.Won:
					message = LanguageController.TranslateString("Blackjack and win!");
					coinsDirection = CoinsDirection.Player;
					money = (int) (moneyInCenter * 1.25f);
					break;
				case HandResult.Lost:
					message = LanguageController.TranslateString("Blackjack and lost!");
					money = (int) (moneyInCenter * 0.75f);
					break;
				case HandResult.Draw:
					message = LanguageController.TranslateString("Blackjack and Draw!");
					money = moneyInCenter;
					break;
				case HandResult.Blackjack:
					message = LanguageController.TranslateString("Double Blackjack!");
					coinsDirection = CoinsDirection.Player;
					money = (int) (moneyInCenter * 1.5f);
					break;
				}
			}
		}
		
		// The order here is the contract, since callers read the list by index.
		statements.Add(message);
		statements.Add(money);
		
		statements.Add(coinsDirection);
		
		return statements;
	}
}
