// Stand-in for 2D Toolkit (tk2d): sprites, text meshes and UI items, without drawing. The host
// program presses, moves and releases touches on tk2dUIItem.
using System;
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	public Color color = Color.white;
	public string spriteName = "";

	public void SetSprite(string name)
	{
		spriteName = name;
	}
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;

	/// <summary>
	/// Also sizes the object's Renderer bounds from the text: 20 units a character.
	/// </summary>
	public void Commit()
	{
		Renderer textRenderer = GetComponent<Renderer>() ?? gameObject.AddComponent<Renderer>();
		textRenderer.bounds.size = new Vector3(text.Length * 20, 30, 0);
	}
}

public class tk2dUITouch
{
	public Vector2 position;
}

/// <summary>
/// Raises its events and sends the named messages to sendMessageTarget. A disabled item, or one on
/// an inactive object, ignores touches.
/// </summary>
public class tk2dUIItem : MonoBehaviour
{
	public GameObject sendMessageTarget;
	public string SendMessageOnDownMethodName = "";
	public string SendMessageOnUpMethodName = "";
	public string SendMessageOnClickMethodName = "";
	public string SendMessageOnReleaseMethodName = "";
	public event Action OnDown;
	public event Action OnUp;
	public event Action OnClick;
	public event Action OnRelease;
	tk2dUITouch touch = new tk2dUITouch();
	bool pressed;

	public tk2dUITouch Touch { get { return touch; } }

	public void Press(Vector2 position)
	{
		if (!enabled || !gameObject.activeInHierarchy)
			return;
		pressed = true;
		touch.position = position;
		Raise(OnDown, SendMessageOnDownMethodName);
	}

	public void MoveTouch(Vector2 position)
	{
		touch.position = position;
	}

	/// <summary>
	/// A click is a release still over the item.
	/// </summary>
	public void Release(bool click)
	{
		if (!pressed)
			return;
		pressed = false;
		Raise(OnUp, SendMessageOnUpMethodName);
		if (click)
			Raise(OnClick, SendMessageOnClickMethodName);
		Raise(OnRelease, SendMessageOnReleaseMethodName);
	}

	void Raise(Action handlers, string methodName)
	{
		if (handlers != null)
			handlers();
		if (sendMessageTarget && methodName != "")
			sendMessageTarget.SendMessage(methodName, this);
	}
}

public class tk2dUIUpDownButton : MonoBehaviour
{
	public GameObject upStateGO;
}

/// <summary>
/// The typed Text shows on inputLabel; emptyDisplayLabel shows while it is empty.
/// </summary>
public class tk2dUITextInput : MonoBehaviour
{
	public GameObject emptyDisplayLabel;
	public GameObject inputLabel;
	string text = "";

	public string Text
	{
		get { return text; }
		set
		{
			text = value;
			tk2dTextMesh mesh = inputLabel.GetComponent<tk2dTextMesh>();
			mesh.text = value;
			mesh.Commit();
			emptyDisplayLabel.SetActive(value == "");
		}
	}
}

public class tk2dUIManager : MonoBehaviour
{
	public static tk2dUIManager Instance;
	public Camera UICamera;

	void Awake()
	{
		Instance = this;
	}
}
