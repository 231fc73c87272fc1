/*
 * Checks the rule code the scenarios depend on. The Hand and Result helpers build bare hands so
 * that CardsController, CardDeckControllerHelper and CardDeck can be called without a deal. The
 * later tests instead deal stacked cards through Play and then read or change the live
 * controllers. Tests that build objects first start a host on the Sample scene.
 */
using System.Collections;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches the jobs rest on, through the game's own classes in the Gameplay scene.
/// </summary>
public class RuleTests
{
	/// <summary>
	/// Builds a hand from card values, each card on its own object, with a counter text mesh, and
	/// lets refreshCounter set the score; the tests below treat 1 as an Ace and 11 to 13 as worth
	/// 10.
	/// </summary>
	static CardsController Hand(params int[] values)
	{
		CardsController hand = new GameObject("hand").AddComponent<CardsController>();
		hand.counter = new GameObject("counter");
		hand.counter.AddComponent<tk2dTextMesh>();
		hand.cards = new ArrayList();
		foreach (int value in values)
		{
			CardGameObject card = new GameObject("card").AddComponent<CardGameObject>();
			card.card.cardValue = (Card.CardValue)value;
			hand.cards.Add(card.gameObject);
		}
		hand.refreshCounter();
		return hand;
	}

	/// <summary>
	/// Builds two empty hands and sets their scores directly, so resultForHand sees only the given
	/// numbers.
	/// </summary>
	static HandResult Result(int score, int dealerScore)
	{
		CardsController hand = Hand();
		CardsController dealer = Hand();
		hand.score = score;
		dealer.score = dealerScore;
		return CardDeckControllerHelper.resultForHand(hand, dealer);
	}

	[Fact]
	public void RefreshCounterCountsAcesElevenThenOne()
	{
		Play.Start("Sample");
		// Ace, Ace, 9 is 11 + 11 + 9 = 31, over 21, so one Ace drops to 1 for 21; two Aces alone
		// give 11 + 1 = 12.
		Assert.Equal(21, Hand(1, 1, 9).score);
		Assert.Equal(12, Hand(1, 1).score);
		Assert.Equal(21, Hand(1, 13).score);
		// Queen, Ace, 9 is 10 + 11 + 9 = 30, so the Ace drops to 1 for 20 even though it isn't the
		// first card.
		Assert.Equal(20, Hand(12, 1, 9).score);
		Assert.Equal("20", Hand(12, 11).counter.GetComponent<tk2dTextMesh>().text);
	}

	[Fact]
	public void ResultForHandChecksInOrder()
	{
		Play.Start("Sample");
		// The expected results show the order: 0 means no hand, a player bust loses even when the
		// dealer busts too, equal scores draw, 21 over 20 is Blackjack even with no cards, a
		// dealer bust wins, and 9 against 11 gives NotPresent.
		Assert.Equal(HandResult.NotPresent, Result(0, 18));
		Assert.Equal(HandResult.Lost, Result(22, 23));
		Assert.Equal(HandResult.Draw, Result(21, 21));
		Assert.Equal(HandResult.Blackjack, Result(21, 20));
		Assert.Equal(HandResult.Won, Result(15, 22));
		Assert.Equal(HandResult.Lost, Result(16, 18));
		Assert.Equal(HandResult.Lost, Result(16, 17));
		Assert.Equal(HandResult.NotPresent, Result(9, 11));
		Assert.Equal(HandResult.Won, Result(19, 17));
	}

	[Fact]
	public void CountAllPaysSingleAndSplitHands()
	{
		Play.Start("Sample");
		CardsController dealer = Hand(10, 8);
		CardsController none = Hand();
		// Each result is the message, the coins paid and which way the coins move, for a stake of
		// 100 against the dealer's 18.
		Assert.Equal(new ArrayList { "You win!", 100, CoinsDirection.Player }, CardDeckControllerHelper.countAll(Hand(10, 9), none, dealer, 100));
		Assert.Equal(new ArrayList { "You lost!", 0, CoinsDirection.Dealer }, CardDeckControllerHelper.countAll(Hand(10, 7), none, dealer, 100));
		Assert.Equal(new ArrayList { "Draw!", 50, CoinsDirection.Both }, CardDeckControllerHelper.countAll(Hand(10, 8), none, dealer, 100));
		Assert.Equal(new ArrayList { "Blackjack!", 150, CoinsDirection.Player }, CardDeckControllerHelper.countAll(Hand(1, 10), none, dealer, 100));
		// With a split, the expected figures fit each hand counting for half: win 50, draw 25,
		// loss 0, blackjack 75, so win and draw pays 50 + 25 = 75.
		Assert.Equal(new ArrayList { "Win and lose!", 50, CoinsDirection.Both }, CardDeckControllerHelper.countAll(Hand(10, 9), Hand(10, 7), dealer, 100));
		Assert.Equal(new ArrayList { "Win and draw!", 75, CoinsDirection.Both }, CardDeckControllerHelper.countAll(Hand(10, 8), Hand(10, 9), dealer, 100));
		Assert.Equal(new ArrayList { "You lose!", 0, CoinsDirection.Dealer }, CardDeckControllerHelper.countAll(Hand(10, 7), Hand(10, 6), dealer, 100));
		Assert.Equal(new ArrayList { "Blackjack and Lost!", 75, CoinsDirection.Both }, CardDeckControllerHelper.countAll(Hand(1, 10), Hand(10, 5), dealer, 100));
		Assert.Equal(new ArrayList { "Blackjack and draw!", 100, CoinsDirection.Both }, CardDeckControllerHelper.countAll(Hand(1, 10), Hand(10, 8), dealer, 100));
		// Which hand holds the blackjack changes the capital letter in the message.
		Assert.Equal(new ArrayList { "Blackjack and lost!", 75, CoinsDirection.Both }, CardDeckControllerHelper.countAll(Hand(10, 5), Hand(1, 10), dealer, 100));
		Assert.Equal(new ArrayList { "Blackjack and Draw!", 100, CoinsDirection.Both }, CardDeckControllerHelper.countAll(Hand(10, 8), Hand(1, 10), dealer, 100));
		Assert.Equal(new ArrayList { "Double Blackjack!", 150, CoinsDirection.Player }, CardDeckControllerHelper.countAll(Hand(1, 10), Hand(1, 10), dealer, 100));
	}

	[Fact]
	public void SplitAndDoubleNeedMoneyAndMatchingCards()
	{
		Play.NewGame();
		// The player holds 10 and King, both worth 10, so split and double are open with 490 left.
		Play.Deal(10, 9, 13, 8);
		PlayerCardsController player = Play.Game.playerCardsController;
		CoinController coins = Play.Game.coinController;
		Assert.True(player.canSplit());
		Assert.True(coins.canDouble());
		// A balance of 9, below the 10 stake, blocks both split and double.
		coins.scoreController.score = 9;
		Assert.False(player.canSplit());
		Assert.False(coins.canDouble());
		// A balance of exactly 10 allows doubling again.
		coins.scoreController.score = 10;
		Assert.True(coins.canDouble());
		((GameObject)player.cards[1]).GetComponent<CardGameObject>().card.cardValue = Card.CardValue.Nine;
		// With the second card turned into a Nine, the pair is gone.
		Assert.False(player.canSplit());
		// A card in the split hand blocks doubling.
		Play.Game.cardDeckController.splitCardsController.cards.Add(player.cards[1]);
		Assert.False(coins.canDouble());
		// (199, -50) lies in the drop zone and (0, 150) does not.
		Assert.True(coins.dropInZone(new Vector2(199, -50)));
		Assert.False(coins.dropInZone(new Vector2(0, 150)));
	}

	[Fact]
	public void DeckDrawsWinningLosingAndLastCards()
	{
		CardDeck deck = new CardDeck();
		Assert.Equal(52, deck.deck.Count);
		Assert.Equal(4, deck.deck.FindAll(c => c.cardValue == Card.CardValue.Ace).Count);
		deck.deck = new System.Collections.Generic.List<Card>();
		foreach (int v in new[] { 5, 1, 9, 7, 3, 1, 2 })
			deck.deck.Add(new Card { cardValue = (Card.CardValue)v });
		// Drawn cards leave the deck: the winning draws bring 10 + Ace (11) and 12 + 9 to 21, and
		// the losing draw for 15 takes the 7 for 22.
		Assert.Equal(Card.CardValue.Ace, deck.nextWinningCard(10).cardValue);
		Assert.Equal(Card.CardValue.Nine, deck.nextWinningCard(12).cardValue);
		Assert.Equal(Card.CardValue.Seven, deck.nextLosingCard(15).cardValue);
		Assert.Equal(Card.CardValue.Two, deck.nextLosingCard(4).cardValue);
		Assert.Equal(Card.CardValue.Ace, deck.nextLosingCard(15).cardValue);
		// After five draws from seven cards, the 5 and 3 remain, so drawing the Three leaves only
		// the last card; one more draw empties the deck, and Shuffle refills all 52.
		Assert.False(deck.isLastCard());
		Assert.Equal(Card.CardValue.Three, deck.nextLosingCard(4).cardValue);
		Assert.True(deck.isLastCard());
		deck.nextCard();
		Assert.True(deck.noCardLeft());
		deck.Shuffle();
		Assert.Equal(52, deck.deck.Count);
	}

	[Fact]
	public void SplitHandsThatBustAreSettled()
	{
		Play.NewGame();
		// The player's 8 and 8 face the dealer's 10 and 9, with more cards stacked for the split
		// and the hits.
		Play.Deal(8, 10, 8, 9, 10, 2, 10, 8, 10);
		Play.Run("drag \"Card(Clone)#3\" 150 -150", "wait 3", "click Table", "click Table", "wait 3");
		CardDeckController deck = Play.Game.cardDeckController;
		Assert.Equal(deck.splitCardsController, deck.activeCardsController);
		// The first hand's bust passes play to the split hand, and its three cards go to the
		// shuffler's pile straight away.
		Assert.Equal(3, Play.Game.cardsShufflerController.cards.Count);
		Transform splitCard = ((GameObject)deck.splitCardsController.cards[0]).transform;
		float y = splitCard.position.y;
		Play.Run("click Table", "click Table", "wait 3");
		// Hitting the split hand keeps its cards in place and the round in play until its own bust
		// ends it with both hands lost.
		Assert.Equal(y, splitCard.position.y);
		Assert.Equal(GameState.Gameplay, Play.Game.gameState);
		Play.Run("click Table", "click Table", "wait 2");
		Assert.Equal("You lose!", Play.Get<tk2dTextMesh>("ResultFront").text);
		Assert.Equal(490, Play.Balance);

		Play.NewGame();
		// Nines split against the dealer's 18; the first hand stands on 19 and the split hand
		// busts, so one win and one loss leave the balance at 500.
		Play.Deal(9, 10, 9, 8, 10, 10, 10);
		Play.Run("drag \"Card(Clone)#3\" 150 -150", "wait 3", "click StandButton", "click Table", "click Table", "wait 4");
		Assert.Equal("Win and lose!", Play.Get<tk2dTextMesh>("ResultFront").text);
		Assert.Equal(500, Play.Balance);
	}

	[Fact]
	public void NewGameAddsTheLargestBoughtBonus()
	{
		// After buying the 5% and 10% packs, a 5 minute game gets only the larger 10%: 300 + 30 =
		// 330 seconds.
		Play.Start();
		AppStore.PayForTests(true);
		Play.Run("click \"Add time\"", "wait 1", "click \"5% button\"", "click \"10% button\"", "click AddTimeBack", "wait 1",
			"click \"New game\"", "wait 1", "click \"5 min\"");
		Assert.Equal(330, Play.Get<GameInfo>("GameInfo").gameTimeInSeconds);
		// After a new start, a 10 minute game gets its plain 600 seconds.
		Play.Start();
		Play.Run("click \"New game\"", "wait 1", "click \"10 min\"");
		Assert.Equal(600, Play.Get<GameInfo>("GameInfo").gameTimeInSeconds);
	}

	[Fact]
	public void SendScoreRanksByGameLengthUnderTheStoredOrTypedNick()
	{
		Play.StartServer();
		try
		{
			Play.NewGame("10 min");
			TimeoutController timeout = Play.Get<TimeoutController>("Timeout");
			// Shows the timeout screen for a score of 120; sending with no nick typed ranks Player
			// under the game's 10 minutes.
			timeout.show(120);
			Play.Run("click SendScore");
			// With the length set to 7 minutes, the second score is expected under the 3 minute
			// ranking, and the typed nick is saved.
			Play.Get<GameInfo>("GameInfo").gameTimeInMinutes = 7;
			Play.Run("type NickInput Bo", "click SendScore");
			Assert.Equal("Player 120", new WWW(Play.serverUrl + "rankings?time=10").text);
			Assert.Equal("Bo 120", new WWW(Play.serverUrl + "rankings?time=3").text);
			Assert.Equal("Bo", PlayerPrefs.GetString("nick", ""));
		}
		finally
		{
			Play.StopServer();
		}
	}
}
