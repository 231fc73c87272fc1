using UnityEngine;

/// <summary>
/// Plays the music in a loop across scene loads. One instance only: a second one, from a reloaded
/// Menu, destroys itself.
/// </summary>
public class MusicController : MonoBehaviour {
	
	public AudioSource audioSource;
	
	static MusicController current;
	
	void Awake () {
		if(current && current != this) {
			Destroy(gameObject);
			return;
		}
		current = this;
		DontDestroyOnLoad(gameObject);
		if(!PlayerPrefs.HasKey("music"))
			PlayerPrefs.SetInt("music", 1);
		if(PlayerPrefs.GetInt("music") == 1)
			turnOn();
	}
	
	public void turnOn() {
		audioSource.loop = true;
		audioSource.Play();
	}
	
	public void turnOff() {
		audioSource.Stop();
	}
}
