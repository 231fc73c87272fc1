// The scenes Menu (0), Gameplay (1) and Sample (2), built in code as the editor's scene files would
// hold them. Art and sounds are blank placeholders with only a name. Units are screen points with
// the origin at the centre.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// The builders are closures over the server URL, and none runs until its scene is loaded;
	/// Sample holds just one SampleInfo object.
	/// </summary>
	public static void Register(string serverUrl)
	{
		Engine.RegisterScene("Menu", () => BuildMenu(serverUrl));
		Engine.RegisterScene("Gameplay", () => BuildGameplay(serverUrl));
		Engine.RegisterScene("Sample", () => new GameObject("SampleInfo").AddComponent<SampleInfo>());
	}

	/// <summary>
	/// Every object is made through Obj.
	/// </summary>
	static GameObject Obj(string name, GameObject parent, float x, float y, float z = 0)
	{
		GameObject g = new GameObject(name);
		if (parent != null)
			g.transform.parent = parent.transform;
		// The position is set after parenting, so x, y and z are world coordinates and not
		// offsets; that is why children repeat their parent's coordinates, as CardFront repeats
		// Card's 400, 150.
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	static GameObject Inactive(string name, GameObject parent, float x = 0, float y = 0)
	{
		GameObject g = Obj(name, parent, x, y);
		// The object is made active and then switched off, so it and its children start hidden
		// until a controller shows them.
		g.SetActive(false);
		return g;
	}

	static tk2dTextMesh Text(string name, GameObject parent, float x, float y, string text)
	{
		tk2dTextMesh mesh = Obj(name, parent, x, y).AddComponent<tk2dTextMesh>();
		mesh.text = text;
		// Commit applies the new text to the mesh; without it the text set above wouldn't show.
		mesh.Commit();
		return mesh;
	}

	static tk2dSprite Sprite(string name, GameObject parent, float x, float y, string sprite)
	{
		tk2dSprite s = Obj(name, parent, x, y).AddComponent<tk2dSprite>();
		s.spriteName = sprite;
		return s;
	}

	/// <summary>
	/// A click on the item sends clickMethod, by name, to the target object, which is often not the
	/// item's own object.
	/// </summary>
	static tk2dUIItem Item(GameObject g, GameObject target, string clickMethod)
	{
		tk2dUIItem item = g.AddComponent<tk2dUIItem>();
		item.sendMessageTarget = target;
		item.SendMessageOnClickMethodName = clickMethod;
		return item;
	}

	/// <summary>
	/// A button is a text mesh that is also the clickable item, so its label and its hit object are
	/// one object.
	/// </summary>
	static GameObject Button(string name, GameObject parent, float x, float y, string label, GameObject target, string method)
	{
		GameObject g = Text(name, parent, x, y, label).gameObject;
		Item(g, target, method);
		return g;
	}

	static AudioClip Clip(string name)
	{
		// A clip has a name and no sound data.
		return new AudioClip { name = name };
	}

	static void UICamera()
	{
		tk2dUIManager manager = Obj("UIManager", null, 0, 0).AddComponent<tk2dUIManager>();
		// The UI camera is a child of the manager and sits at z -10, in front of the scene at z 0.
		manager.UICamera = Obj("UICamera", manager.gameObject, 0, 0, -10).AddComponent<Camera>();
	}

	/// <summary>
	/// Every page gets the shared navigation and in-app controllers and a logo text at y 250.
	/// </summary>
	static T Page<T>(string name, string logo, MenuNavigationController navigation, InAppController inApp) where T : MenuController, new()
	{
		T page = Obj(name, null, 0, 0).AddComponent<T>();
		page.menuNavigationController = navigation;
		page.inAppController = inApp;
		// The logo is a child of the page, so hiding the page hides its logo.
		page.logoGameObject = Text(name + "Logo", page.gameObject, 0, 250, logo).gameObject;
		return page;
	}

	static GameObject StoreButton(string name, GameObject parent, float y, string label, string method)
	{
		GameObject button = Obj(name, parent, 0, y);
		// A store button sends its click to the page, its parent, rather than to itself.
		Item(button, parent, method);
		GameObject up = Sprite("UpState", button, 0, y, "button").gameObject;
		// The up-state sprite holds the label, so the label shows only while the up state does.
		button.AddComponent<tk2dUIUpDownButton>().upStateGO = up;
		Text("Label", up, 0, y, label);
		return button;
	}

	static void BuildMenu(string serverUrl)
	{
		UICamera();
		MenuNavigationController navigation = Obj("MenuNavigation", null, 0, 0).AddComponent<MenuNavigationController>();
		InAppController inApp = Obj("InAppController", null, 0, 0).AddComponent<InAppController>();

		MenuMainController main = Page<MenuMainController>("MainPage", "Blackjack", navigation, inApp);
		// The page buttons are 80 points apart, at y 100, 20 and -60, with Back below them at
		// -140.
		main.newGameButton = Button("New game", main.gameObject, 0, 100, "New game", main.gameObject, "NewGamePressed");
		main.addTimeButton = Button("Add time", main.gameObject, 0, 20, "Add time", main.gameObject, "AddTimePressed");
		main.rankingsButton = Button("Rankings", main.gameObject, 0, -60, "Rankings", main.gameObject, "RankingsPressed");

		MenuNewGameController newGame = Page<MenuNewGameController>("NewGamePage", "New game", navigation, inApp);
		newGame.threeMinButton = Button("3 min", newGame.gameObject, 0, 100, "3 min", newGame.gameObject, "ThreeMinPressed");
		newGame.fiveMinButton = Button("5 min", newGame.gameObject, 0, 20, "5 min", newGame.gameObject, "FiveMinPressed");
		newGame.tenMinButton = Button("10 min", newGame.gameObject, 0, -60, "10 min", newGame.gameObject, "TenMinPressed");
		newGame.backButton = Button("NewGameBack", newGame.gameObject, 0, -140, "Back", newGame.gameObject, "BackPressed");

		MenuAddTimeController addTime = Page<MenuAddTimeController>("AddTimePage", "Add time", navigation, inApp);
		addTime.fivePercentButton = StoreButton("5% button", addTime.gameObject, 100, "+5% time", "FivePercentPressed");
		addTime.tenPercentButton = StoreButton("10% button", addTime.gameObject, 20, "+10% time", "TenPercentPressed");
		addTime.twentyFivePercentButton = StoreButton("25% button", addTime.gameObject, -60, "+25% time", "TwentyFivePercentPressed");
		addTime.restoreButton = Button("Restore", addTime.gameObject, 0, -140, "Restore", addTime.gameObject, "RestorePressed");
		addTime.backButton = Button("AddTimeBack", addTime.gameObject, 0, -220, "Back", addTime.gameObject, "BackPressed");
		// The link back lets a confirmed purchase grey its button on the Add time page.
		inApp.menuAddTimeController = addTime;

		MenuRankingsController rankings = Page<MenuRankingsController>("RankingsPage", "Rankings", navigation, inApp);
		rankings.threeMinButton = Button("Top 3 min", rankings.gameObject, 0, 100, "3 min", rankings.gameObject, "ThreeMinPressed");
		rankings.fiveMinButton = Button("Top 5 min", rankings.gameObject, 0, 20, "5 min", rankings.gameObject, "FiveMinPressed");
		rankings.tenMinButton = Button("Top 10 min", rankings.gameObject, 0, -60, "10 min", rankings.gameObject, "TenMinPressed");
		rankings.backButton = Button("RankingsBack", rankings.gameObject, 0, -140, "Back", rankings.gameObject, "BackPressed");

		MenuRankingsTableController table = Page<MenuRankingsTableController>("RankingsTablePage", "Top scores", navigation, inApp);
		table.serverUrl = serverUrl;
		// The rankings table text starts empty.
		table.tableGameObject = Text("RankingsTable", table.gameObject, 0, 60, "").gameObject;
		table.backButton = Button("TableBack", table.gameObject, 0, -220, "Back", table.gameObject, "BackPressed");

		// The pages are handed to navigation only after all five exist.
		navigation.menuMainController = main;
		navigation.menuNewGameController = newGame;
		navigation.menuAddTimeController = addTime;
		navigation.menuRankingsController = rankings;
		navigation.menuRankingsTableController = table;

		// GameInfo hangs off the New game page, which sets the chosen length on it.
		newGame.gameInfo = Obj("GameInfo", null, 0, 0).AddComponent<GameInfo>();
		GameObject music = Obj("MusicController", null, 0, 0);
		music.AddComponent<MusicController>().audioSource = music.AddComponent<AudioSource>();
		// GetComponent finds the AudioSource added on the line before, so the music clip goes to
		// the same source MusicController plays.
		music.GetComponent<AudioSource>().clip = Clip("music");

		// The alerts share one container that starts inactive; the activator lives outside it, so
		// it stays active and can show it.
		GameObject alerts = Inactive("Alerts", null);
		Obj("AlertActivator", null, 0, 0).AddComponent<AlertActivateController>().alertContainer = alerts;
		// The three alerts share one dimmer sprite.
		GameObject dimmer = Sprite("AlertDimmer", alerts, 0, 0, "dimmer").gameObject;
		// The mail alert is built first because the other two need it; given no mail alert, it
		// gets no Cancel button, and its Close button sends CancelPressed.
		AlertMailController mail = Alert<AlertMailController>("MailAlert", alerts, dimmer, null, "Mail", "Write to us", "Close", "CancelPressed");
		Alert<AlertTextController>("TextAlert", alerts, dimmer, mail, "", "", "OK", "OkPressed");
		AlertImageController image = Alert<AlertImageController>("ImageAlert", alerts, dimmer, mail, "", "", "OK", "OkPressed");
		// Only the image alert has a plane with a Renderer, placed 40 above the panel centre, to
		// show its picture.
		image.alertImagePlane = Obj("ImageAlertPlane", image.alertGO, 0, 40);
		image.alertImagePlane.AddComponent<Renderer>();
	}

	/// <summary>
	/// A panel with title, message, a button and, but for the mail alert, Cancel.
	/// </summary>
	static T Alert<T>(string name, GameObject container, GameObject dimmer, AlertMailController mail, string title, string message, string buttonTitle, string buttonMethod) where T : AlertController, new()
	{
		T alert = Obj(name, container, 0, 0).AddComponent<T>();
		alert.alertDimmer = dimmer;
		alert.mailAlertController = mail;
		alert.alertGO = Sprite(name + "Panel", alert.gameObject, 0, 0, "alert").gameObject;
		alert.alertTitleGO = Text(name + "Title", alert.alertGO, 0, 120, title).gameObject;
		alert.alertMessageGO = Text(name + "Message", alert.alertGO, 0, 80, message).gameObject;
		GameObject button = Obj(name + "Button", alert.alertGO, 0, -100);
		// The button sends its method to the alert object, not to the panel under which it sits.
		Item(button, alert.gameObject, buttonMethod);
		alert.normalButtonTitleTextMesh = Text(name + "ButtonLabel", button, 0, -100, buttonTitle);
		// The pressed label sits under an inactive "Pressed" child and starts hidden, while the
		// normal label shows.
		alert.pressedButtonTitleTextMesh = Text(name + "ButtonPressedLabel", Inactive("Pressed", button), 0, -100, buttonTitle);
		// Only the text and image alerts, which get the mail alert, have a Cancel button 60 below
		// the main one.
		if (mail != null)
			Button(name + "Cancel", alert.alertGO, 0, -160, "Cancel", alert.gameObject, "CancelPressed");
		return alert;
	}

	static void BuildGameplay(string serverUrl)
	{
		UICamera();
		// Gesture hints, all on one object, started before GameController shows the first.
		GameObject hintsObject = Obj("Hints", null, 0, 0);
		HintsController hints = hintsObject.AddComponent<HintsController>();
		hints.hintsCoinController = hintsObject.AddComponent<HintsCoinController>();
		// The hint sprites are top-level objects, not children of Hints, each at a fixed place on
		// the table.
		hints.hintsCoinController.hintGameObject = Sprite("CoinHint", null, -150, -300, "hint_drag_chip").gameObject;
		hints.hintsHitController = hintsObject.AddComponent<HintsHitController>();
		hints.hintsHitController.hintGameObject = Sprite("HitHint", null, 0, -60, "hint_double_tap").gameObject;
		hints.hintsStandController = hintsObject.AddComponent<HintsStandController>();
		hints.hintsStandController.hintGameObject = Sprite("StandHint", null, 350, -160, "hint_tap_stand").gameObject;
		hints.hintsDoubleController = hintsObject.AddComponent<HintsDoubleController>();
		hints.hintsDoubleController.hintGameObject = Sprite("DoubleHint", null, 0, -50, "hint_tap_chip").gameObject;
		hints.hintsSplitController = hintsObject.AddComponent<HintsSplitController>();
		hints.hintsSplitController.hintGameObject = Sprite("SplitHint", null, 50, -150, "hint_drag_card").gameObject;
		// SplitHintEnd marks where the split hint's card ends, 100 to the right of where it
		// starts.
		hints.hintsSplitController.hintCardEndingPosition = Obj("SplitHintEnd", null, 150, -150);
		GameController game = Obj("GameController", null, 0, 0).AddComponent<GameController>();

		GameObject soundsObject = Obj("Sounds", null, 0, 0);
		SoundsController sounds = soundsObject.AddComponent<SoundsController>();
		// The sounds play through one AudioSource on the same object.
		sounds.audioSource = soundsObject.AddComponent<AudioSource>();
		sounds.stickClip = Clip("stick");
		sounds.cardHitClip = Clip("cardHit");
		// Chip sounds come as three clips rather than one.
		sounds.chipClips = new AudioClip[] { Clip("chip"), Clip("chips2"), Clip("chips3") };
		sounds.knockClip = Clip("knock");
		sounds.drawClip = Clip("draw");
		sounds.loseClip = Clip("lose");
		sounds.winClip = Clip("win");
		sounds.collectClip = Clip("collect");
		sounds.shufflerClip = Clip("shuffler");
		sounds.splitClip = Clip("split");
		game.soundsController = sounds;

		GameObject server = Obj("Server", null, 0, 0);
		ServerWinningModeController winning = server.AddComponent<ServerWinningModeController>();
		winning.serverUrl = serverUrl;
		// All three server controllers share one object; only winning mode and score sending get
		// the URL, and score sending gets the user registration too.
		ServerRegisterUserController register = server.AddComponent<ServerRegisterUserController>();
		ServerSendScoreController sendScore = server.AddComponent<ServerSendScoreController>();
		sendScore.serverUrl = serverUrl;
		sendScore.serverRegisterUserController = register;

		GameObject dropZone = Sprite("DropZone", null, 0, -50, "drop_zone").gameObject;
		// The coin hint and the coins share one drop zone.
		hints.hintsCoinController.dropZone = dropZone;

		// Score bar and its clock.
		ScoreController score = Obj("Score", null, 0, 0).AddComponent<ScoreController>();
		// The score bar sits near the top right; its pieces are children of ScoreContainer.
		score.scoreContainer = Obj("ScoreContainer", null, 300, 340);
		score.leftGO = Sprite("ScoreLeft", score.scoreContainer, 200, 340, "score_left").gameObject;
		score.centerGO = Sprite("ScoreCenter", score.scoreContainer, 300, 340, "score_center").gameObject;
		// The time and balance texts start empty.
		score.timeMesh = Text("Time", score.scoreContainer, 400, 340, "");
		score.scoreMesh = Text("Balance", score.scoreContainer, 300, 340, "");

		// Tray chips and the stake counter.
		CoinController coins = Obj("Coins", null, 0, -300).AddComponent<CoinController>();
		coins.gameController = game;
		coins.scoreController = score;
		coins.dropZone = dropZone;
		coins.coinAnchor = Obj("CoinAnchor", coins.gameObject, 0, -300);
		// The tray holds six chips, 100 points apart from x -250 to 250.
		int[] amounts = { 1, 5, 10, 25, 100, 1000 };
		GameObject[] chips = new GameObject[amounts.Length];
		for (int i = 0; i < amounts.Length; i++)
		{
			chips[i] = Sprite("Chip" + amounts[i], coins.coinAnchor, -250 + 100 * i, -300, "chip_" + amounts[i]).gameObject;
			// DraggableChip finds its tk2dUIItem in Awake, so the item must be added before it.
			chips[i].AddComponent<tk2dUIItem>();
			DraggableChip chip = chips[i].AddComponent<DraggableChip>();
			chip.amount = amounts[i];
			chip.coinController = coins;
		}
		coins.coin1 = chips[0];
		coins.coin5 = chips[1];
		coins.coin10 = chips[2];
		coins.coin25 = chips[3];
		coins.coin100 = chips[4];
		coins.coin1000 = chips[5];
		CoinCounterController counter = Obj("CoinCounter", null, 0, 0).AddComponent<CoinCounterController>();
		// The stake counter starts hidden, at the drop zone's place at y -50.
		counter.counterAnchor = Inactive("CounterAnchor", null, 0, -50);
		counter.left = Sprite("CounterLeft", counter.counterAnchor, -40, -50, "counter_left").gameObject;
		counter.center = Sprite("CounterCenter", counter.counterAnchor, 0, -50, "counter_center").gameObject;
		counter.countText = Text("Stake", counter.counterAnchor, 0, -50, "");
		counter.coinController = coins;
		counter.gameController = game;
		coins.coinCounterController = counter;

		// The deck, its top card and the three hands.
		CardDeckController deck = Obj("Deck", null, 400, 150).AddComponent<CardDeckController>();
		// The top card is at z -1, in front of the deck's other sprites at z 0.
		deck.topCard = Obj("Card", deck.gameObject, 400, 150, -1);
		// The card is turned 180 degrees about Y, and the screen print shows this as rotation (0,
		// 180, 0).
		deck.topCard.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
		CardGameObject cardInfo = deck.topCard.AddComponent<CardGameObject>();
		cardInfo.frontSprite = Sprite("CardFront", deck.topCard, 400, 150, "card_front");
		cardInfo.backSprite = Sprite("CardBack", deck.topCard, 400, 150, "card_back");
		deck.topCard.AddComponent<tk2dUIItem>();
		// The top card can be dragged along x only.
		deck.topCard.AddComponent<tk2dUIDragItemOnlyX>().gameController = game;
		// LastCard sits 20 left of and 20 below the top card.
		deck.lastCard = Obj("LastCard", deck.gameObject, 380, 130);
		deck.cardShadow = Sprite("CardShadow", deck.gameObject, 405, 145, "card_shadow").gameObject;
		deck.cardSide = Sprite("CardSide", deck.gameObject, 404, 150, "card_side").gameObject;
		deck.gameController = game;
		deck.serverWinningModeController = winning;
		// The player's hand is at y -150, the split hand at -240, and the dealer's at 150.
		PlayerCardsController player = Hand<PlayerCardsController>("PlayerCards", -150, game);
		player.coinCounterController = counter;
		player.scoreController = score;
		SplitCardsController split = Hand<SplitCardsController>("SplitCards", -240, game);
		DealerCardsController dealer = Hand<DealerCardsController>("DealerCards", 150, game);
		deck.playerCardsController = player;
		deck.splitCardsController = split;
		deck.dealerCardsController = dealer;

		ResultsController results = Obj("Results", null, 0, 0).AddComponent<ResultsController>();
		results.container = Inactive("ResultsContainer", null);
		results.front = Text("ResultFront", results.container, 0, 0, "").gameObject;
		// The back text is 4 points below the front, under the same inactive container.
		results.back = Text("ResultBack", results.container, 0, -4, "").gameObject;
		results.gameController = game;

		CardsShufflerController shuffler = Obj("Shuffler", null, 0, 0).AddComponent<CardsShufflerController>();
		shuffler.referenceCard = Obj("DiscardPile", null, -400, 150);
		// The discard pile, at -400, 150, is turned like the deck's top card.
		shuffler.referenceCard.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
		shuffler.cardDeckController = deck;
		shuffler.gameController = game;
		shuffler.resultsController = results;
		// The deck and the shuffler hold each other.
		deck.cardsShufflerController = shuffler;

		BlackjackController blackjack = Obj("Blackjack", null, 0, 0).AddComponent<BlackjackController>();
		blackjack.blackjack = Sprite("BlackjackBanner", blackjack.gameObject, 0, 0, "blackjack").gameObject;
		blackjack.gameController = game;
		blackjack.coinController = coins;

		hints.playerCardsController = player;
		hints.coinController = coins;

		// Pause menu, strategy card and time-out screen.
		PauseController pause = Obj("Pause", null, 0, 0).AddComponent<PauseController>();
		// The pause button, top right, sends "show" to the pause controller.
		Button("PauseButton", null, 450, 340, "II", pause.gameObject, "show");
		pause.dimmer = Sprite("Dimmer", null, 0, 0, "dimmer").gameObject;
		// The dimmer starts hidden.
		pause.dimmer.SetActive(false);
		pause.pauseContainer = Inactive("PauseMenu", null);
		Button("Resume", pause.pauseContainer, 0, 120, "Resume", pause.gameObject, "resume");
		// The hints and music toggle labels start empty.
		pause.hintsMesh = Button("HintsToggle", pause.pauseContainer, 0, 60, "", pause.gameObject, "hintsToggle").GetComponent<tk2dTextMesh>();
		pause.musicMesh = Button("MusicToggle", pause.pauseContainer, 0, 0, "", pause.gameObject, "musicToggle").GetComponent<tk2dTextMesh>();
		Button("StrategyButton", pause.pauseContainer, 0, -60, "Strategy", pause.gameObject, "strategy");
		Button("PauseMenuButton", pause.pauseContainer, 0, -120, "Menu", pause.gameObject, "menu");
		// The strategy card and its Back button sit in their own container, hidden at first.
		pause.strategyContainer = Inactive("Strategy", null);
		Sprite("StrategyCard", pause.strategyContainer, 0, 0, "strategy_card");
		Button("StrategyBack", pause.strategyContainer, 0, -300, "Back", pause.gameObject, "back");
		pause.gameController = game;
		pause.scoreController = score;
		pause.hintsController = hints;

		TimeoutController timeout = Obj("Timeout", null, 0, 0).AddComponent<TimeoutController>();
		timeout.timeoutContainer = Inactive("TimeoutScreen", null);
		timeout.titleMesh = Text("TimeoutTitle", timeout.timeoutContainer, 0, 200, "");
		timeout.scoreMesh = Text("TimeoutScore", timeout.timeoutContainer, 0, 120, "");
		timeout.infoMesh = Text("TimeoutInfo", timeout.timeoutContainer, 0, 60, "");
		timeout.nickTextField = Obj("NickInput", timeout.timeoutContainer, 0, 0).AddComponent<tk2dUITextInput>();
		// The nick field has a placeholder text and an input text, both empty at first.
		timeout.nickTextField.emptyDisplayLabel = Text("NickPlaceholder", timeout.nickTextField.gameObject, 0, 0, "").gameObject;
		timeout.nickTextField.inputLabel = Text("NickText", timeout.nickTextField.gameObject, 0, 0, "").gameObject;
		Button("SendScore", timeout.timeoutContainer, 0, -80, "Send score", timeout.gameObject, "SendScore");
		Button("Restart", timeout.timeoutContainer, 0, -140, "Restart", timeout.gameObject, "restart");
		Button("TimeoutMenu", timeout.timeoutContainer, 0, -200, "Menu", timeout.gameObject, "menu");
		timeout.pauseController = pause;
		timeout.serverRegisterUserController = register;
		timeout.serverSendScoreController = sendScore;
		// The score controller is given the time-out screen.
		score.timeoutController = timeout;

		// The table: a double tap deals or hits, and the stand button.
		GameObject table = Obj("Table", null, 0, 0, 10);
		// The table sends tapped, downTap and upTap to itself, where DoubleTapGestureController
		// sits.
		tk2dUIItem tableItem = Item(table, table, "tapped");
		tableItem.SendMessageOnDownMethodName = "downTap";
		tableItem.SendMessageOnUpMethodName = "upTap";
		DoubleTapGestureController gesture = table.AddComponent<DoubleTapGestureController>();
		gesture.gameController = game;
		gesture.uiItem = tableItem;
		gesture.tapIndicator = Sprite("TapIndicator", null, 0, 0, "tap").gameObject;
		// The tap indicator starts hidden.
		gesture.tapIndicator.SetActive(false);
		// Stand sends didStand to the GameController object.
		Button("StandButton", null, 350, -200, "Stand", game.gameObject, "didStand");

		// GameController's links are set last, once every object they point to exists.
		game.hintsController = hints;
		game.blackjackController = blackjack;
		game.coinController = coins;
		game.cardDeckController = deck;
		game.resultsController = results;
		game.playerCardsController = player;
		game.dealerCardsController = dealer;
		game.cardsShufflerController = shuffler;
	}

	static T Hand<T>(string name, float y, GameController game) where T : CardsController, new()
	{
		// A hand's reference card and counter are children at the hand's height; the counter sits
		// 100 to the left, starts hidden, and gets an empty text mesh.
		T hand = Obj(name, null, 0, y).AddComponent<T>();
		hand.referenceCard = Obj(name + "Ref", hand.gameObject, 0, y);
		hand.counter = Inactive(name + "Counter", hand.gameObject, -100, y);
		hand.counter.AddComponent<tk2dTextMesh>();
		hand.gameController = game;
		return hand;
	}
}
