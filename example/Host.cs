// The start: plays the engine's part. Builds the scenes, runs the engine stand-in's frame loop and
// reads typed commands as touches.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Host
{
	/// <summary>
	/// Reset comes first, so each Host starts from a freshly reset engine. The scene builders are
	/// registered before LoadLevel looks a scene up by name. The one frame afterwards runs the
	/// loaded scene once before the first command is read.
	/// </summary>
	public Host(string scene, string serverUrl)
	{
		Engine.Reset();
		Scenes.Register(serverUrl);
		Engine.LoadLevel(scene);
		Engine.Frame();
	}

	public static void Main(string[] args)
	{
		// "--server URL" sets the server address; without it a local address is used.
		int server = Array.IndexOf(args, "--server");
		string url = server >= 0 ? args[server + 1] : "http://127.0.0.1:8090/";
		string scene = args.Where((a, i) => !a.StartsWith("--") && (server < 0 || i != server + 1)).FirstOrDefault() ?? "Menu";
		Host host = new Host(scene, url);
		string line;
		// The loop ends at end of input or when Run returns false after "quit".
		while ((line = Console.ReadLine()) != null && host.Run(line))
		{
		}
	}

	/// <summary>
	/// Runs one command; false after quit.
	/// </summary>
	public bool Run(string line)
	{
		List<string> words = Split(line);
		// A blank line runs no frame.
		if (words.Count == 0)
			return true;
		string command = words[0];
		if (command == "quit")
			return false;
		if (command == "screen")
		{
			Screen();
			return true;
		}
		if (command == "wait")
		{
			// Seconds are turned into frames at 30 a second: "wait 1.5" runs 45 frames, and "wait
			// 0" runs none.
			for (int frames = (int)Math.Round(Number(words[1]) * 30); frames > 0; frames--)
				Engine.Frame();
			return true;
		}
		GameObject target = words.Count > 1 ? Find(words[1]) : null;
		// A click on a name that matches no active object falls back to a GUILayout button whose
		// printed line is "button: NAME".
		if (command == "click" && target == null && Engine.GuiLines.Contains("button: " + words[1]))
			Engine.ClickGuiButton(words[1]);
		else if (target == null)
			Console.WriteLine("no object " + (words.Count > 1 ? words[1] : ""));
		else if (command == "click" || command == "drag")
		{
			tk2dUIItem item = target.GetComponent<tk2dUIItem>();
			// A click given two numbers presses at that point; otherwise, and for every drag, the
			// press is at the object's position.
			Vector2 at = command == "click" && words.Count > 3 ? new Vector2(Number(words[2]), Number(words[3])) : (Vector2)target.transform.position;
			item.Press(at);
			// A frame runs between press, move and release, so each step is seen in its own frame.
			Engine.Frame();
			if (command == "drag")
			{
				item.MoveTouch(new Vector2(Number(words[2]), Number(words[3])));
				Engine.Frame();
			}
			// Release is told whether the command was a click, so a drag ends without a click.
			item.Release(command == "click");
		}
		else if (command == "type")
			target.GetComponent<tk2dUITextInput>().Text = words.Count > 2 ? words[2] : "";
		else if (command == "call")
			Call(target, words[2], words.Skip(3).ToArray());
		else
			Console.WriteLine("unknown command " + command);
		// Every command but quit, screen, wait and a blank line ends with one frame, even an
		// unknown one.
		Engine.Frame();
		return true;
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static List<string> Split(string line)
	{
		List<string> words = new List<string>();
		string word = null;
		bool quoted = false;
		// The added space ends the last word.
		foreach (char c in line.Trim() + " ")
		{
			if (c == '"')
			{
				quoted = !quoted;
				// Setting word to "" makes a pair of quotes give an empty word, so type NickInput
				// "" clears the field, and "Ann Lee" stays one word.
				word = word ?? "";
			}
			else if (c == ' ' && !quoted)
			{
				if (word != null)
					words.Add(word);
				word = null;
			}
			else
				word = (word ?? "") + c;
		}
		return words;
	}

	/// <summary>
	/// NAME#N is the N-th active object of that name.
	/// </summary>
	public static GameObject Find(string spec)
	{
		int hash = spec.LastIndexOf('#');
		// Only a '#' after the first character is taken as the separator, and the last one wins:
		// "Chip#2" is the second active "Chip", "A#B#3" the third "A#B", and a plain name means
		// the first.
		int n = hash > 0 ? int.Parse(spec.Substring(hash + 1)) : 1;
		string name = hash > 0 ? spec.Substring(0, hash) : spec;
		return Engine.Objects.Where(g => g.name == name && g.activeInHierarchy).Skip(n - 1).FirstOrDefault();
	}

	static void Call(GameObject target, string methodName, string[] args)
	{
		// Only components on the target itself are searched, not those on its children.
		foreach (Component component in target.GetComponentsInChildren<Component>().Where(c => c.gameObject == target))
		{
			// A method matches on name and argument count alone; the first component with a match
			// is called, and the search stops there.
			MethodInfo method = component.GetType().GetMethods().FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
			if (method == null)
				continue;
			object[] values = method.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray();
			object result = method.Invoke(component, values);
			if (result != null)
				Console.WriteLine("=> " + result);
			return;
		}
		Console.WriteLine("no method " + methodName);
	}

	static object Convert(string word, Type type)
	{
		// A Texture2D argument becomes a blank 1×1 texture that carries the word as its name.
		if (type == typeof(Texture2D))
			return new Texture2D(1, 1) { name = word };
		if (type.IsEnum)
			return Enum.Parse(type, word);
		// Numbers parse with the invariant culture, so "0.5" reads the same everywhere.
		return System.Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Prints what would be drawn: each visible text, sprite or texture with its position, then the
	/// GUILayout labels and buttons.
	/// </summary>
	public static void Screen()
	{
		foreach (GameObject g in Engine.Objects)
		{
			// An object is skipped when it or any ancestor has zero x or y scale.
			if (!g.activeInHierarchy || ZeroScale(g.transform))
				continue;
			tk2dTextMesh text = g.GetComponent<tk2dTextMesh>();
			tk2dBaseSprite sprite = g.GetComponent<tk2dBaseSprite>();
			Renderer plane = g.GetComponent<Renderer>();
			string what;
			float alpha = 1;
			// Non-empty text is listed before a sprite, and a sprite before a texture; an object
			// shows as only one of these.
			if (text != null && text.text != "")
			{
				what = "\"" + text.text.Replace("\n", " | ") + "\"";
				alpha = text.color.a;
			}
			else if (sprite != null)
			{
				what = "sprite " + sprite.spriteName;
				alpha = sprite.color.a;
			}
			else if (plane != null && plane.material.mainTexture != null)
				what = "texture " + plane.material.mainTexture.name;
			else
				continue;
			// A texture keeps alpha 1 and is never hidden here.
			if (alpha <= 0)
				continue;
			Vector3 p = g.transform.position;
			Vector3 r = Vector3.zero;
			// The rotation printed is the sum of the Euler angles of the object and every
			// ancestor.
			for (Transform t = g.transform; t != null; t = t.parent)
				r = r + t.rotation.eulerAngles;
			Console.WriteLine(g.name + " (" + F(p.x) + ", " + F(p.y) + ") " + what + (alpha < 1 ? " alpha " + F(alpha) : "")
				+ (r.x != 0 || r.y != 0 || r.z != 0 ? " rotation (" + F(r.x) + ", " + F(r.y) + ", " + F(r.z) + ")" : ""));
		}
		foreach (string line in Engine.GuiLines)
			Console.WriteLine(line);
	}

	static bool ZeroScale(Transform t)
	{
		// Only x and y scale are checked; a zero z scale still counts as visible.
		for (; t != null; t = t.parent)
			if (t.localScale.x == 0 || t.localScale.y == 0)
				return true;
		return false;
	}

	static string F(float f)
	{
		// Adding 0 turns a negative zero from rounding, such as -0.001, into 0, so it doesn't
		// print as "-0".
		return (Math.Round(f, 2) + 0).ToString(CultureInfo.InvariantCulture);
	}
}
