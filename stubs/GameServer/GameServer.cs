// Stand-in for the game's rankings server: a small HTTP server on 127.0.0.1 that keeps the best
// score of each nick for each game length in memory and tells whether winning mode is on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

public class GameServer
{
	readonly HttpListener listener = new HttpListener();
	readonly bool winning;
	readonly Dictionary<int, Dictionary<string, int>> best = new Dictionary<int, Dictionary<string, int>>();

	public GameServer(int port, bool winning)
	{
		this.winning = winning;
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
	}

	public void Start()
	{
		listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
	}

	public void Stop()
	{
		listener.Close();
	}

	void Serve()
	{
		while (listener.IsListening)
		{
			HttpListenerContext context;
			try { context = listener.GetContext(); }
			catch (Exception) { return; }
			int status = 200;
			string body;
			lock (best)
				body = Answer(context.Request, ref status);
			byte[] bytes = Encoding.UTF8.GetBytes(body);
			context.Response.StatusCode = status;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}
	}

	string Answer(HttpListenerRequest request, ref int status)
	{
		string time = request.QueryString["time"];
		int minutes, score;
		switch (request.Url.AbsolutePath)
		{
		case "/winningmode":
			return winning ? "1" : "0";
		case "/score":
			string name = request.QueryString["name"];
			if (string.IsNullOrEmpty(name) || !int.TryParse(time, out minutes) || !int.TryParse(request.QueryString["score"], out score))
				break;
			Dictionary<string, int> scores = Ranking(minutes);
			if (!scores.ContainsKey(name) || scores[name] < score)
				scores[name] = score;
			return "ok";
		case "/rankings":
			if (!int.TryParse(time, out minutes))
				break;
			return string.Join("\n", Ranking(minutes).OrderByDescending(p => p.Value).Take(10).Select(p => p.Key + " " + p.Value));
		default:
			status = 404;
			return "not found";
		}
		status = 400;
		return "bad request";
	}

	Dictionary<string, int> Ranking(int minutes)
	{
		if (!best.ContainsKey(minutes))
			best[minutes] = new Dictionary<string, int>();
		return best[minutes];
	}

	public static void Main(string[] args)
	{
		int port = 8090;
		int i = Array.IndexOf(args, "--port");
		if (i >= 0)
			port = int.Parse(args[i + 1]);
		GameServer server = new GameServer(port, args.Contains("--winning"));
		server.Start();
		Console.WriteLine("game server listening on http://127.0.0.1:" + port + "/");
		Thread.Sleep(Timeout.Infinite);
	}
}
