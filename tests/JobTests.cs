/*
 * Plays the game end to end, one scenario a test, through Play. Each test starts a new host on a
 * scene, types commands such as click, drag, wait, type and call, and checks the printed screen
 * lines, the printed sounds and fields of the game's own components. Play.Start replaces the
 * captured console output and sets the store to refuse payment, so each scenario reads only its
 * own output. Scenarios that depend on cards put known values on top of the deck with Play.Stack
 * or Play.Deal. Tests that use the score server start it on a free port and stop it in a finally
 * block, which sets serverUrl back to its default.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of shared/DESIGN.md, played through the start's scenes and commands.
/// </summary>
public class JobTests
{
	[Fact]
	public void MenuPagesSlideAndBackReturns()
	{
		Play.Start();
		// The wait lets the page slide finish before the screen is printed; each screen line reads
		// as name, position, then text or sprite.
		string screen = Play.Run("click \"New game\"", "wait 1", "screen");
		Assert.Contains("NewGameBack (0, -140) \"Back\"", screen);
		Assert.DoesNotContain("\"Add time\"", screen);
		screen = Play.Run("click NewGameBack", "wait 1", "screen");
		Assert.Contains("Add time (0, 20) \"Add time\"", screen);
		Assert.DoesNotContain("NewGameBack", screen);
	}

	[Fact]
	public void NewGameFillsGameInfoAndLoadsGameplay()
	{
		// Five minutes give 5 × 60 = 300 seconds, and after the one second NewGame waits, the
		// clock reads 4:59.
		Play.NewGame("5 min");
		GameInfo info = Play.Get<GameInfo>("GameInfo");
		Assert.Equal(5, info.gameTimeInMinutes);
		Assert.Equal(300, info.gameTimeInSeconds);
		Assert.Contains("Time (400, 340) \"4:59\"", Play.Run("screen"));
	}

	[Fact]
	public void AddTimeAsksTheStoreAndGreysBoughtPacks()
	{
		Play.Start();
		Play.Run("click \"Add time\"", "wait 1");
		// Play.Start set the store to refuse payment, so the purchase prints a failure and the
		// pack button stays enabled.
		Assert.Contains("purchase failed", Play.Run("click \"10% button\""));
		Assert.True(Play.Get<tk2dUIItem>("10% button").enabled);

		// Once payment succeeds, buying the 10% pack is expected to grey out both it and the
		// smaller 5% pack while 25% stays buyable; the greyed up-state shows at alpha 0.3.
		AppStore.PayForTests(true);
		Play.Run("click \"10% button\"");
		Assert.False(Play.Get<tk2dUIItem>("5% button").enabled);
		Assert.False(Play.Get<tk2dUIItem>("10% button").enabled);
		Assert.True(Play.Get<tk2dUIItem>("25% button").enabled);
		Assert.Contains("UpState (0, 20) sprite button alpha 0.3", Play.Run("screen"));

		// Clearing PlayerPrefs first means the true result after Restore can't come from saved
		// prefs.
		PlayerPrefs.DeleteAll();
		Play.Run("click Restore");
		Assert.True(Play.Get<InAppController>("InAppController").timePercentagePurchased(10));

		// After leaving the Add time page, a purchase made straight through AppStore is expected
		// not to register with InAppController.
		Play.Run("click AddTimeBack", "wait 1");
		AppStore.Purchase("time25percent");
		Assert.False(Play.Get<InAppController>("InAppController").timePercentagePurchased(25));
	}

	[Fact]
	public void RankingsTableShowsTheServersBestScores()
	{
		// Scores go to a real local server; three are posted before the menu starts, one of them
		// for a 3 minute game.
		Play.StartServer();
		try
		{
			new WWW(Play.serverUrl + "score?name=amy&time=5&score=100");
			new WWW(Play.serverUrl + "score?name=bob&time=5&score=300");
			new WWW(Play.serverUrl + "score?name=cid&time=3&score=900");
			Play.Start();
			string screen = Play.Run("click Rankings", "wait 1", "click \"Top 5 min\"", "wait 1", "screen");
			// Only 5 minute scores are listed, highest first: bob's 300 comes before amy's 100,
			// and cid's 900 from a 3 minute game is left out.
			Assert.Contains("RankingsTable (0, 60) \"5 min game | bob 300 | amy 100\"", screen);
		}
		finally
		{
			Play.StopServer();
		}
	}

	[Fact]
	public void BetDragsChipsIntoTheDropZone()
	{
		Play.NewGame();
		// The coin hint shows while nothing is staked.
		Assert.True(Play.Get<tk2dSprite>("CoinHint").color.a > 0);
		// A drag ending at (300, 200) is outside the drop zone, so nothing is staked and the
		// balance stays at the starting 500.
		Play.Run("drag Chip100 300 200");
		Assert.Equal(500, Play.Balance);
		// Four 100 chips dropped at (0, -50) stake 400 and leave 100; after a second the stake
		// label reads 400 and the hint is gone.
		Play.Run("drag Chip100 0 -50", "drag Chip100 0 -50", "drag Chip100 0 -50", "drag Chip100 0 -50");
		Assert.Equal(100, Play.Balance);
		string screen = Play.Run("wait 1", "screen");
		Assert.Contains("Stake (0, -50) \"400\"", screen);
		Assert.Contains("Chip100 (150, -300) sprite chip_100", screen);
		Assert.DoesNotContain("CoinHint", screen);
		// Staking the last 100 empties the balance, and no Chip1 object is expected to remain.
		Play.Run("drag Chip100 0 -50");
		Assert.Equal(0, Play.Balance);
		Assert.Null(Host.Find("Chip1"));
	}

	[Fact]
	public void DealMatchesTheStakeAndDealsFourCards()
	{
		Play.NewGame();
		// Deal order is player, dealer, player, dealer: the player gets 10 and 7 for 17, and the
		// dealer gets 9 and a face-down 8, so the dealer's counter shows only 9.
		Play.Stack(10, 9, 7, 8);
		// Two Table clicks deal. The banner is checked at 0.97 seconds and the rest at the full 8
		// seconds, the same wait Play.Deal uses.
		string screen = Play.Run("drag Chip10 0 -50", "click Table", "click Table", "wait 0.97", "screen");
		Assert.Contains("BlackjackBanner (0, 0)", screen);
		screen = Play.Run("wait 7.03", "screen");
		Assert.Contains("Stake", screen);
		// A staked 10 chip that is matched gives a coin total of 20.
		Assert.Equal(20, Play.Game.coinController.coinCounterController.totalAmount);
		Assert.Contains("PlayerCardsCounter (-50, -150) \"17\"", screen);
		Assert.Contains("DealerCardsCounter (-100, 150) \"9\"", screen);
		Assert.Contains("CardBack (0, 150) sprite card_back rotation (0, 180, 0)", screen);
		Assert.Equal(GameState.Gameplay, Play.Game.gameState);
	}

	[Fact]
	public void HitDealsACardAndABustEndsTheRound()
	{
		Play.NewGame();
		// The player's 10 and 6 make 16 against the dealer's 5 and 9; the two extra Table clicks
		// draw the stacked 9, taking the player to 25.
		Play.Deal(10, 5, 6, 9, 9);
		string shown = Play.Run("click Table", "click Table", "wait 2", "screen");
		Assert.Contains("ResultFront", shown);
		Assert.Equal(25, Play.Game.playerCardsController.score);
		Assert.Equal("You lost!", Play.Get<tk2dTextMesh>("ResultFront").text);
		// Losing the stake of 10 leaves 490.
		Assert.Equal(490, Play.Balance);
	}

	[Fact]
	public void StandTurnsTheDealersCardAndPaysOut()
	{
		Play.NewGame();
		// The player's 10 and 9 make 19; the dealer's 10 and 6 make 16, so the dealer draws the
		// stacked 2 and stops on 18 with three cards.
		Play.Deal(10, 10, 9, 6, 2);
		string printed = Play.Run("click StandButton", "wait 3");
		Assert.Equal(18, Play.Game.dealerCardsController.score);
		Assert.Equal(3, Play.Game.dealerCardsController.cards.Count);
		Assert.Equal("You win!", Play.Get<tk2dTextMesh>("ResultFront").text);
		Assert.Contains("sound win", printed);
		// 19 beats 18, so the balance ends 10 up at 510.
		Assert.Equal(510, Play.Balance);
		// Four seconds later the table is cleared: the shuffler's pile holds all 5 dealt cards (2
		// of the player's, 3 of the dealer's), and the game waits for a new stake.
		Play.Run("wait 4");
		Assert.Equal(GameState.DropCoins, Play.Game.gameState);
		Assert.Empty(Play.Game.playerCardsController.cards);
		Assert.Equal(5, Play.Game.cardsShufflerController.cards.Count);
	}

	[Fact]
	public void DoubleDoublesTheStakeDealsOneCardAndStands()
	{
		Play.NewGame();
		// The player's 5 and 6 make 11 against the dealer's 10 and 7; clicking the staked chip's
		// clone doubles.
		Play.Deal(5, 10, 6, 7, 9);
		Play.Run("click \"Chip10(Clone)\"");
		Assert.Equal(GameState.Doubling, Play.Game.gameState);
		// The coin total goes from 20 to 40, and the second 10 leaves the balance at 500 − 10 − 10
		// = 480.
		Assert.Equal(40, Play.Game.coinController.coinCounterController.totalAmount);
		Assert.Equal(480, Play.Balance);
		// The one doubled card is the stacked 9, giving 20 over 17, and the payout takes the
		// balance to 520.
		Play.Run("wait 3.5");
		Assert.Equal(3, Play.Game.playerCardsController.cards.Count);
		Assert.Equal("You win!", Play.Get<tk2dTextMesh>("ResultFront").text);
		Assert.Equal(520, Play.Balance);
	}

	[Fact]
	public void SplitPlaysBothHandsInTurn()
	{
		Play.NewGame();
		// The player's 8 and 8 face the dealer's 10 and 7. Dragging the card named Card(Clone)#3
		// to (150, -150) splits, and each hand then takes a stacked 10 for 18.
		Play.Deal(8, 10, 8, 7, 10, 10);
		Play.Run("drag \"Card(Clone)#3\" 150 -150", "wait 3");
		SplitCardsController split = Play.Game.cardDeckController.splitCardsController;
		Assert.Equal(2, split.cards.Count);
		Assert.Equal(18, split.score);
		Assert.Equal(18, Play.Game.playerCardsController.score);
		// Standing on the first hand passes play to the split hand; the second stand settles both
		// 18s against the dealer's 17.
		Play.Run("click StandButton");
		Assert.Equal(split, Play.Game.cardDeckController.activeCardsController);
		Play.Run("click StandButton", "wait 1");
		Assert.Equal("Double win!", Play.Get<tk2dTextMesh>("ResultFront").text);
		Assert.Equal(510, Play.Balance);
	}

	[Fact]
	public void ShuffleBringsThePileBackAndDealingGoesOn()
	{
		Play.NewGame();
		// The player's 16 faces the dealer's 17; the hit draws 9 for a bust, and the wait collects
		// the cards into the shuffler's pile.
		Play.Deal(10, 10, 6, 7, 9);
		Play.Run("click Table", "click Table", "wait 5");
		GameObject collected = (GameObject)Play.Game.cardsShufflerController.cards[0];
		CardDeck deck = Play.Game.cardDeckController.cardDeck;
		// With the deck emptied and only three cards stacked, the fourth card of the next deal has
		// to come from a shuffle.
		deck.deck.Clear();
		Play.Stack(10, 9, 7);
		string shown = Play.Run("drag Chip10 0 -50", "click Table", "click Table", "wait 6", "screen");
		Assert.Contains("\"Shuffling cards!\"", shown);
		Play.Run("wait 5");
		// A destroyed Unity object converts to false, so the collected card is expected to be
		// gone. The refilled 52-card deck is down to 51 after the one card dealt from it.
		Assert.False(collected);
		Assert.Equal(2, Play.Game.dealerCardsController.cards.Count);
		Assert.Equal(51, deck.deck.Count);
		Assert.Equal(GameState.Gameplay, Play.Game.gameState);
	}

	[Fact]
	public void HintsCycleAndTurnOffAndOnFromPause()
	{
		Play.NewGame();
		// Player and dealer each hold 10 and 7, leaving the round open while the hints cycle.
		Play.Deal(10, 10, 7, 7);
		// Hints come and go, so each check joins two screens half a second apart to catch a hint
		// in either phase.
		Assert.Contains("StandHint", Play.Run("wait 0.5", "screen") + Play.Run("wait 0.5", "screen"));
		// Turning hints off saves 0 under "hints", and that setting holds through the next round
		// and a new game started from the menu.
		Play.Run("click PauseButton", "click HintsToggle", "click Resume", "wait 2");
		Assert.Equal(0, PlayerPrefs.GetInt("hints"));
		Assert.DoesNotContain("Hint", Play.Run("wait 0.5", "screen") + Play.Run("wait 0.5", "screen"));
		Play.Run("click StandButton", "wait 8");
		Assert.DoesNotContain("Hint", Play.Run("wait 0.5", "screen") + Play.Run("wait 0.5", "screen"));
		Play.Run("click PauseButton", "click PauseMenuButton", "wait 1", "click \"New game\"", "wait 1", "click \"3 min\"", "wait 1");
		Assert.DoesNotContain("Hint", Play.Run("wait 0.5", "screen") + Play.Run("wait 0.5", "screen"));
		// Turning hints back on saves 1, and the coin hint returns.
		Play.Run("click PauseButton", "click HintsToggle", "click Resume");
		Assert.Equal(1, PlayerPrefs.GetInt("hints"));
		Assert.Contains("CoinHint", Play.Run("wait 0.5", "screen") + Play.Run("wait 0.5", "screen"));
	}

	[Fact]
	public void PauseFreezesTheGameAndTogglesSettings()
	{
		Play.NewGame();
		// While paused, the clock holds at 2:58 through five seconds, and the whole screen is
		// unchanged a second later.
		string screen = Play.Run("click PauseButton", "wait 5", "screen");
		Assert.Contains("Time (400, 340) \"2:58\"", screen);
		Assert.Contains("HintsToggle (0, 60) \"hints on\"", screen);
		Assert.Contains("CoinHint", screen);
		Assert.Equal(screen, Play.Run("wait 1", "screen"));
		// The music setting is saved as 0 and the music source stops.
		Play.Run("click MusicToggle");
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
		Assert.False(Play.Get<AudioSource>("MusicController").isPlaying);
		Assert.Contains("StrategyCard", Play.Run("click StrategyButton", "screen"));
		Assert.DoesNotContain("StrategyCard", Play.Run("click StrategyBack", "screen"));
		// After resuming, the clock runs again and reads 2:57 one second later.
		Assert.Contains("Time (400, 340) \"2:57\"", Play.Run("click Resume", "wait 1", "screen"));
		Play.Run("click PauseButton", "click PauseMenuButton");
		Assert.NotNull(Host.Find("MainPage"));
	}

	[Fact]
	public void TimeOutSendsTheScoreUnderTheTypedNick()
	{
		Play.StartServer();
		try
		{
			Play.NewGame();
			// 180 seconds use up the whole 3 minute game; the score shown is the untouched 500,
			// and the nick field shows its placeholder.
			string screen = Play.Run("wait 180", "screen");
			Assert.Contains("TimeoutTitle (0, 200) \"Time out!\"", screen);
			Assert.Contains("TimeoutScore (0, 120) \"$500\"", screen);
			Assert.Contains("NickPlaceholder (0, 0) \"Player\"", screen);
			Assert.Contains("TimeoutInfo (0, 60) \"3 min game\"", screen);
			// The typed nick is saved under "nick", and the server's 3 minute ranking then lists
			// Ann 500.
			Play.Run("type NickInput Ann", "click SendScore");
			Assert.Equal("Ann", PlayerPrefs.GetString("nick", ""));
			Assert.Equal("Ann 500", new WWW(Play.serverUrl + "rankings?time=3").text);
			// Restart goes straight back to staking with the timeout screen gone; after a second
			// timeout, its menu button leads to the main page.
			Play.Run("click Restart");
			Assert.Equal(GameState.DropCoins, Play.Game.gameState);
			Assert.False(Host.Find("TimeoutScreen"));
			Play.Run("wait 180", "click TimeoutMenu");
			Assert.NotNull(Host.Find("MainPage"));
		}
		finally
		{
			Play.StopServer();
		}
	}

	[Fact]
	public void ABalanceOfZeroAfterARoundIsGameOver()
	{
		Play.NewGame();
		// Five 100 chips stake the whole 500. The player's 10 and 6 face the dealer's 10 and 7,
		// and the hit then draws 9 for 25.
		Play.Stack(10, 10, 6, 7, 9);
		Play.Run("drag Chip100 0 -50", "drag Chip100 0 -50", "drag Chip100 0 -50", "drag Chip100 0 -50", "drag Chip100 0 -50");
		string screen = Play.Run("click Table", "click Table", "wait 8", "click Table", "click Table", "wait 5", "screen");
		// A bust at zero balance brings up the timeout screen titled Game Over with $0, well
		// before the clock runs out.
		Assert.Contains("TimeoutTitle (0, 200) \"Game Over!\"", screen);
		Assert.Contains("TimeoutScore (0, 120) \"$0\"", screen);
	}

	[Fact]
	public void WinningModeSteersAboutFortyPercentOfDraws()
	{
		// Starting the server with true is expected to turn the deck's winning mode on.
		Play.StartServer(true);
		try
		{
			Play.NewGame();
			CardDeckController deck = Play.Game.cardDeckController;
			Assert.True(deck.winningMode);
			int steered = 0;
			for (int i = 0; i < 300; i++)
			{
				// Each round empties the deck and stacks a Two above an Ace. If the Two is still
				// on top after dealPlayer, the player was dealt the Ace, and that counts as a
				// steered draw.
				deck.cardDeck.deck.Clear();
				Play.Stack(2, 1);
				deck.dealPlayer();
				if (deck.cardDeck.deck[0].cardValue == Card.CardValue.Two)
					steered++;
				// Clearing the player's cards keeps each round's deal from adding to the previous
				// one.
				deck.playerCardsController.cards.Clear();
			}
			// 75 to 165 out of 300 is 25% to 55%, around the 120 that 40% would give.
			Assert.InRange(steered, 75, 165);
		}
		finally
		{
			Play.StopServer();
		}
	}

	[Fact]
	public void AlertsShowOverTheDimmerAndSwapToMail()
	{
		Play.Start();
		string screen = Play.Run("call ImageAlert UpdateAlertInfo Hello \"A message\" Fine", "call ImageAlert UpdateAlertImage photo",
			"call ImageAlert ShowAlertWithFadeIn true", "wait 1", "screen");
		// The dimmer, title, message, button label and image all show at their own places once the
		// fade-in second has passed.
		Assert.Contains("AlertDimmer (0, 0) sprite dimmer", screen);
		Assert.Contains("ImageAlertTitle (0, 120) \"Hello\"", screen);
		Assert.Contains("ImageAlertMessage (0, 80) \"A message\"", screen);
		Assert.Contains("ImageAlertButtonLabel (0, -100) \"Fine\"", screen);
		Assert.Contains("ImageAlertPlane (0, 40) texture photo", screen);
		screen = Play.Run("click ImageAlertCancel", "wait 1", "screen");
		// Cancelling removes the dimmer along with the alert, so no object with Alert in its name
		// is left on screen.
		Assert.DoesNotContain("Alert", screen);
		// The text alert's button swaps it for the mail alert, with the dimmer still shown.
		screen = Play.Run("call TextAlert ShowAlertWithFadeIn true", "wait 1", "click TextAlertButton", "wait 1", "screen");
		Assert.Contains("AlertDimmer (0, 0) sprite dimmer", screen);
		Assert.Contains("MailAlertTitle (0, 120) \"Mail\"", screen);
		Assert.DoesNotContain("TextAlert", screen);
	}

	[Fact]
	public void SampleInfoShowsItsLabelsAndOpensTheSite()
	{
		// The Sample scene prints its label and button text, and clicking the button is expected
		// to print an open URL line for the same address.
		Play.Start("Sample");
		string screen = Play.Run("screen");
		Assert.Contains("label: iTween works with C#, JavaScript and Boo. For full documentation and examples visit:", screen);
		Assert.Contains("button: http://itween.pixelplacement.com", screen);
		Assert.Contains("open URL http://itween.pixelplacement.com", Play.Run("click http://itween.pixelplacement.com"));
	}

	[Fact]
	public void MusicPlaysAcrossScenesAndSoundsMarkEvents()
	{
		Play.Start();
		// Music is already playing on the menu scene.
		MusicController music = Play.Get<MusicController>("MusicController");
		Assert.True(music.audioSource.isPlaying);
		// Staking a chip, dealing and waiting print their sounds.
		string printed = Play.Run("click \"New game\"", "wait 1", "click \"3 min\"", "wait 1", "drag Chip10 0 -50", "click Table", "click Table", "wait 8");
		Assert.Contains("sound chip", printed);
		Assert.Contains("sound knock", printed);
		Assert.Contains("sound cardHit", printed);
		Play.Run("click PauseButton", "click PauseMenuButton", "wait 1");
		// Back on the menu, the same MusicController is found and it is the only one, still
		// playing.
		Assert.Same(music, Play.Get<MusicController>("MusicController"));
		Assert.Single(Engine.Objects, g => g.name == "MusicController");
		Assert.True(music.audioSource.isPlaying);
	}
}
