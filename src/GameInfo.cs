using UnityEngine;

/// <summary>
/// The chosen game length. Lives across scene loads; a GameInfo from a reloaded Menu replaces the
/// old one, so GameObject.Find finds one.
/// </summary>
public class GameInfo : MonoBehaviour {
	
	public int gameTimeInMinutes;
	public int gameTimeInSeconds;
	
	static GameInfo current;
	
	void Awake () {
		if(current && current != this) {
			Destroy(current.gameObject);
		}
		current = this;
		DontDestroyOnLoad(gameObject);
	}
}
