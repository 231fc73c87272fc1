// Stand-in for the Unity engine's player loop: scenes by build index and name, Awake, Start, Update
// and OnGUI called by name, iTween advanced each frame, copies and destroys. The host program and
// the tests drive it a frame at a time.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		static List<Action> sceneBuilders = new List<Action>();
		static List<string> sceneNames = new List<string>();
		static object pendingLevel;
		static bool building;
		static List<MonoBehaviour> toAwake = new List<MonoBehaviour>();
		static List<KeyValuePair<Object, float>> timedDestroys = new List<KeyValuePair<Object, float>>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static List<string> guiLines = new List<string>();
		internal static string clickedGuiButton;

		/// <summary>
		/// Every object alive, active or not, in creation order.
		/// </summary>
		public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

		/// <summary>
		/// The labels and buttons GUILayout drew in the last frame.
		/// </summary>
		public static IEnumerable<string> GuiLines { get { return guiLines.ToArray(); } }

		public static void RegisterScene(string name, Action build)
		{
			sceneNames.Add(name);
			sceneBuilders.Add(build);
		}

		/// <summary>
		/// Destroys every object and forgets the scenes, tweens, time and PlayerPrefs.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject g in objects.ToArray())
				Destroy(g);
			sceneBuilders.Clear();
			sceneNames.Clear();
			pendingLevel = null;
			timedDestroys.Clear();
			iTween.tweens.Clear();
			PlayerPrefs.DeleteAll();
			Time.time = 0;
			guiLines.Clear();
		}

		public static void ClickGuiButton(string text)
		{
			clickedGuiButton = text;
		}

		internal static void RequestLevel(object level)
		{
			pendingLevel = level;
		}

		/// <summary>
		/// Destroys every object not kept with DontDestroyOnLoad, builds the scene, then wakes the
		/// new objects.
		/// </summary>
		public static void LoadLevel(object level)
		{
			int index = level is string ? sceneNames.IndexOf((string)level) : (int)level;
			foreach (GameObject g in objects.ToArray())
				if (!Root(g).keepOnLoad)
					Destroy(g);
			building = true;
			sceneBuilders[index]();
			building = false;
			AwakeAll();
		}

		static GameObject Root(GameObject g)
		{
			while (g.transform.parent != null)
				g = g.transform.parent.gameObject;
			return g;
		}

		internal static void Added(Component component)
		{
			if (component is MonoBehaviour behaviour)
			{
				toAwake.Add(behaviour);
				if (!building)
					AwakeAll();
			}
		}

		static void AwakeAll()
		{
			MonoBehaviour[] list = toAwake.ToArray();
			toAwake.Clear();
			foreach (MonoBehaviour b in list)
			{
				b.awoken = true;
				Call(b, "Awake", null);
			}
		}

		public static void Frame()
		{
			Time.time += Time.deltaTime;
			StartPending();
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && b.enabled && b.gameObject.activeInHierarchy && !b.destroyed)
					Call(b, "Update", null);
			iTween.Advance(Time.deltaTime);
			guiLines.Clear();
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && b.enabled && b.gameObject.activeInHierarchy && !b.destroyed)
					Call(b, "OnGUI", null);
			clickedGuiButton = null;
			foreach (KeyValuePair<Object, float> pair in timedDestroys.ToArray())
			{
				if (pair.Value <= Time.time + 0.0001f)
				{
					timedDestroys.Remove(pair);
					Destroy(pair.Key);
				}
			}
			if (pendingLevel != null)
			{
				object level = pendingLevel;
				pendingLevel = null;
				LoadLevel(level);
			}
		}

		/// <summary>
		/// Starts every active, enabled behaviour not started yet, again while starting one
		/// activates others.
		/// </summary>
		static void StartPending()
		{
			bool any = true;
			while (any)
			{
				any = false;
				foreach (MonoBehaviour b in Behaviours())
				{
					if (!b.started && b.awoken && b.enabled && b.gameObject.activeInHierarchy && !b.destroyed)
					{
						b.started = true;
						any = true;
						Call(b, "Start", null);
					}
				}
			}
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray())
				foreach (Component c in g.components.ToArray())
					if (c is MonoBehaviour b)
						list.Add(b);
			return list;
		}

		/// <summary>
		/// Finds the method on the most derived class first, public or private, with no parameter
		/// or one. An exception is printed and play goes on, as the engine's console does.
		/// </summary>
		internal static void Call(Component target, string methodName, object value)
		{
			MethodInfo method = FindMethod(target.GetType(), methodName);
			if (method == null)
				return;
			try
			{
				method.Invoke(target, method.GetParameters().Length == 0 ? null : new object[] { value });
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine("Exception in " + target.GetType().Name + "." + methodName + ": " + e.InnerException);
			}
		}

		static MethodInfo FindMethod(Type type, string methodName)
		{
			string key = type.FullName + "." + methodName;
			MethodInfo found;
			if (methods.TryGetValue(key, out found))
				return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == methodName && m.GetParameters().Length <= 1)
						found = m;
			methods[key] = found;
			return found;
		}

		internal static void Destroy(Object obj)
		{
			if (!obj)
				return;
			obj.destroyed = true;
			if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
				return;
			}
			GameObject g = (GameObject)obj;
			foreach (Transform child in g.transform.children.ToArray())
				Destroy(child.gameObject);
			foreach (Component c in g.components)
				c.destroyed = true;
			g.transform.destroyed = true;
			g.transform.SetParent(null);
			objects.Remove(g);
		}

		internal static void DestroyLater(Object obj, float seconds)
		{
			timedDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + seconds));
		}

		/// <summary>
		/// Copies the object with its children and components. Public fields of value, string and
		/// enum types are copied, [Serializable] classes deeply, and references into the copied
		/// hierarchy point at the copies; other fields are as a new instance has them.
		/// </summary>
		internal static GameObject Copy(GameObject original)
		{
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy = CopyTree(original, null, map);
			copy.name = original.name + "(Clone)";
			List<MonoBehaviour> wake = new List<MonoBehaviour>();
			foreach (KeyValuePair<object, object> pair in map)
			{
				if (pair.Key is Component from && !(from is Transform))
				{
					CopyFields(from, pair.Value, map);
					if (from is Behaviour behaviour)
						((Behaviour)pair.Value).enabled = behaviour.enabled;
					if (pair.Value is MonoBehaviour b)
						wake.Add(b);
				}
			}
			toAwake.AddRange(wake);
			AwakeAll();
			return copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.active = source.active;
			copy.transform.SetParent(parent);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.rotation = source.transform.rotation;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components)
			{
				Component n = (Component)Activator.CreateInstance(c.GetType());
				copy.Attach(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children)
				CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
				{
					object value = field.GetValue(from);
					Type type = field.FieldType;
					if (value == null || type.IsValueType || type == typeof(string))
						field.SetValue(to, value);
					else if (value is Object obj)
						field.SetValue(to, map.ContainsKey(obj) ? map[obj] : obj);
					else if (type.IsDefined(typeof(SerializableAttribute), false) && !(type.Namespace ?? "").StartsWith("System"))
					{
						object copy = Activator.CreateInstance(value.GetType());
						CopyFields(value, copy, map);
						field.SetValue(to, copy);
					}
				}
			}
		}
	}
}
