using UnityEngine;

public class LanguageController : MonoBehaviour
{
	/// <summary>
	/// The game's texts are English and no other language ships, so the text is returned as given.
	/// </summary>
	public static string TranslateString(string text)
	{
		return text;
	}
}
