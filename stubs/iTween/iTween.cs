// Stand-in for the iTween tweening plug-in: moves, scales, rotations and values over game time,
// linear easing, with delays, pause and the oncomplete and onupdate messages that drive the game.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween
{
	/// <summary>
	/// One table per running or waiting tween, holding its arguments and "target".
	/// </summary>
	public static List<Hashtable> tweens = new List<Hashtable>();

	class Tween : Hashtable
	{
		public string kind;
		public GameObject target;
		public float clock;
		public bool started, paused, removed, changes;
		public Vector3 from, to, applied;

		public Tween(Hashtable args) : base(args, StringComparer.OrdinalIgnoreCase)
		{
		}
	}

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move"); }
	public static void MoveBy(GameObject target, Vector3 amount, float time) { MoveBy(target, Hash("amount", amount, "time", time)); }
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, "moveby"); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale"); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotate"); }
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, "rotateby"); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, "value"); }

	static void Launch(GameObject target, Hashtable args, string kind)
	{
		Tween tween = new Tween(args);
		tween.kind = kind;
		tween.target = target;
		tween["target"] = target;
		tweens.Add(tween);
	}

	/// <summary>
	/// Removes every tween of the object, started or waiting, without its callback.
	/// </summary>
	public static void Stop(GameObject target)
	{
		foreach (Tween tween in tweens.ToArray())
			if (tween.target == target)
				Remove(tween);
	}

	public static void Pause(GameObject target) { SetPaused(target, true); }
	public static void Resume(GameObject target) { SetPaused(target, false); }

	static void SetPaused(GameObject target, bool paused)
	{
		foreach (Tween tween in tweens)
			if (tween.target == target)
				tween.paused = paused;
	}

	static void Remove(Tween tween)
	{
		tween.removed = true;
		tweens.Remove(tween);
	}

	static float Number(Hashtable args, string key, float defaultValue)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : defaultValue;
	}

	/// <summary>
	/// Called by the engine once a frame. Tweens started by a callback wait for the next frame.
	/// </summary>
	internal static void Advance(float deltaTime)
	{
		foreach (Tween tween in tweens.ToArray())
		{
			if (tween.removed || tween.paused)
				continue;
			if (!tween.target)
			{
				Remove(tween);
				continue;
			}
			tween.clock += deltaTime;
			float delay = Number(tween, "delay", 0);
			if (tween.clock < delay - 0.0001f)
				continue;
			if (!tween.started)
				Begin(tween);
			float time = Number(tween, "time", Number(tween, "duration", 1));
			float elapsed = tween.clock - delay;
			float fraction = elapsed >= time - 0.0001f ? 1 : elapsed / time;
			Apply(tween, fraction);
			if (fraction >= 1 && !tween.removed)
			{
				Remove(tween);
				if (tween.ContainsKey("oncomplete"))
				{
					GameObject receiver = tween.ContainsKey("oncompletetarget") ? (GameObject)tween["oncompletetarget"] : tween.target;
					if (receiver)
						receiver.SendMessage((string)tween["oncomplete"], tween["oncompleteparams"]);
				}
			}
		}
	}

	/// <summary>
	/// Start values are taken when the delay ends. A tween with no end value changes nothing.
	/// </summary>
	static void Begin(Tween tween)
	{
		tween.started = true;
		Transform transform = tween.target.transform;
		switch (tween.kind)
		{
		case "move":
			EndValue(tween, transform.position, "position");
			break;
		case "moveby":
			tween.changes = true;
			tween.to = tween.ContainsKey("amount") ? (Vector3)tween["amount"]
				: new Vector3(Number(tween, "x", 0), Number(tween, "y", 0), Number(tween, "z", 0));
			break;
		case "scale":
			EndValue(tween, transform.localScale, "scale");
			break;
		case "rotate":
			EndValue(tween, transform.rotation.eulerAngles, "rotation");
			break;
		case "rotateby":
			tween.from = transform.rotation.eulerAngles;
			tween.changes = tween.ContainsKey("amount");
			tween.to = tween.changes ? tween.from + (Vector3)tween["amount"] * 360 : tween.from;
			break;
		case "value":
			tween.changes = true;
			tween.from = new Vector3(Number(tween, "from", 0), 0, 0);
			tween.to = new Vector3(Number(tween, "to", 0), 0, 0);
			break;
		}
	}

	static void EndValue(Tween tween, Vector3 start, string key)
	{
		tween.from = start;
		tween.changes = tween.ContainsKey(key);
		tween.to = tween.changes ? (Vector3)tween[key] : start;
	}

	/// <summary>
	/// Linear easing; the end value is exact. MoveBy adds what is left of its amount, so it adds up
	/// with other moves of the same object.
	/// </summary>
	static void Apply(Tween tween, float fraction)
	{
		if (!tween.changes)
			return;
		Transform transform = tween.target.transform;
		Vector3 value = Vector3.Lerp(tween.from, tween.to, fraction);
		switch (tween.kind)
		{
		case "move":
			transform.position = value;
			break;
		case "moveby":
			Vector3 now = tween.to * fraction;
			if (fraction >= 1)
				now = tween.to;
			transform.position += now - tween.applied;
			tween.applied = now;
			break;
		case "scale":
			transform.localScale = value;
			break;
		case "rotate":
		case "rotateby":
			transform.rotation = Quaternion.Euler(value);
			break;
		case "value":
			if (tween.ContainsKey("onupdate"))
			{
				GameObject receiver = tween.ContainsKey("onupdatetarget") ? (GameObject)tween["onupdatetarget"] : tween.target;
				if (receiver)
					receiver.SendMessage((string)tween["onupdate"], value.x);
			}
			break;
		}
	}
}
