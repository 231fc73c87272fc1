// Stand-in for the Unity engine (UnityEngine): vectors, colours, maths, time, PlayerPrefs, the
// immediate-mode GUI, sound, textures, the camera and WWW. Sounds and opened URLs are printed:
// neither the device nor the browser is rebuilt.
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static float Distance(Vector2 a, Vector2 b)
		{
			return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return t >= 1 ? b : a + (b - a) * t;
		}
	}

	/// <summary>
	/// Holds Euler angles only.
	/// </summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler(Vector3 angles)
		{
			return new Quaternion { eulerAngles = angles };
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public struct Bounds
	{
		public Vector3 size;
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }
		public static int Min(int a, int b) { return Math.Min(a, b); }
		public static float Max(float a, float b) { return Math.Max(a, b); }
		public static float Abs(float f) { return Math.Abs(f); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }

		/// <summary>
		/// max is exclusive.
		/// </summary>
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	/// <summary>
	/// Frames are a fixed 1/30 s of game time.
	/// </summary>
	public static class Time
	{
		public static float deltaTime { get { return 1f / 30f; } }
		public static float time { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { return values.ContainsKey(key) ? (int)values[key] : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key, string defaultValue) { return values.ContainsKey(key) ? (string)values[key] : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Application
	{
		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void LoadLevel(int index) { Engine.RequestLevel(index); }
		public static void LoadLevel(string name) { Engine.RequestLevel(name); }
		public static void OpenURL(string url) { Console.WriteLine("open URL " + url); }
	}

	/// <summary>
	/// Records the frame's labels and buttons; a button returns true in the frame after the host
	/// clicked the button of that text.
	/// </summary>
	public static class GUILayout
	{
		public static void Label(string text) { Engine.guiLines.Add("label: " + text); }

		public static bool Button(string text)
		{
			Engine.guiLines.Add("button: " + text);
			return text == Engine.clickedGuiButton;
		}

		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
	}

	public class HideInInspector : Attribute
	{
	}

	public class Texture2D : Object
	{
		public Texture2D(int width, int height) { }
	}

	public class Material
	{
		public Texture2D mainTexture;
	}

	public class Renderer : Component
	{
		public Bounds bounds;
		public Material material = new Material();
	}

	/// <summary>
	/// Screen points are world x and y; z is the given depth plus the camera's z.
	/// </summary>
	public class Camera : Behaviour
	{
		public Vector3 ScreenToWorldPoint(Vector3 point)
		{
			return new Vector3(point.x, point.y, point.z + transform.position.z);
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("sound " + clip.name);
		}

		public void Stop() { isPlaying = false; }

		public void PlayOneShot(AudioClip oneShot) { Console.WriteLine("sound " + oneShot.name); }
	}

	/// <summary>
	/// An HTTP GET, finished inside the constructor.
	/// </summary>
	public class WWW
	{
		static HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
		public string text = "";
		public string error;
		public bool isDone;

		public WWW(string url)
		{
			try
			{
				HttpResponseMessage response = client.GetAsync(url).Result;
				text = response.Content.ReadAsStringAsync().Result;
				if (!response.IsSuccessStatusCode)
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
			isDone = true;
		}

		public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
	}
}
