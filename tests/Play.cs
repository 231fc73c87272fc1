using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the start's host as one types commands, and reads back what it printed.
/// </summary>
static class Play
{
	static Host host;
	static StringWriter output;
	public static GameServer server;
	public static string serverUrl = "http://127.0.0.1:1/";

	public static void Start(string scene = "Menu")
	{
		output = new StringWriter();
		System.Console.SetOut(output);
		AppStore.PayForTests(false);
		host = new Host(scene, serverUrl);
	}

	public static void StartServer(bool winning = false)
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		server = new GameServer(port, winning);
		server.Start();
		serverUrl = "http://127.0.0.1:" + port + "/";
	}

	public static void StopServer()
	{
		server.Stop();
		serverUrl = "http://127.0.0.1:1/";
	}

	/// <summary>
	/// Runs the commands and returns what they printed.
	/// </summary>
	public static string Run(params string[] lines)
	{
		int from = output.ToString().Length;
		foreach (string line in lines)
			host.Run(line);
		string printed = output.ToString().Substring(from);
		Assert.DoesNotContain("Exception", printed);
		return printed;
	}

	public static T Get<T>(string name) where T : class
	{
		return Host.Find(name).GetComponent<T>();
	}

	public static void NewGame(string minutes = "3 min")
	{
		Start();
		Run("click \"New game\"", "wait 1", "click \"" + minutes + "\"", "wait 1");
	}

	/// <summary>
	/// Puts cards of these values on top of the deck, in dealing order.
	/// </summary>
	public static void Stack(params int[] values)
	{
		CardDeck deck = Get<CardDeckController>("Deck").cardDeck;
		deck.deck.InsertRange(0, values.Select(v => new Card { cardValue = (Card.CardValue)v }));
	}

	/// <summary>
	/// Stakes a 10 chip and deals the stacked cards: player, dealer, player, dealer.
	/// </summary>
	public static void Deal(params int[] values)
	{
		Stack(values);
		Run("drag Chip10 0 -50", "click Table", "click Table", "wait 8");
	}

	public static GameController Game { get { return Get<GameController>("GameController"); } }
	public static int Balance { get { return Get<ScoreController>("Score").score; } }
}
