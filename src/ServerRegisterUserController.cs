using UnityEngine;

/// <summary>
/// The player's nick, saved in PlayerPrefs; "Player" until one is saved.
/// </summary>
public class ServerRegisterUserController : MonoBehaviour {
	
	public string GetUserName() {
		return PlayerPrefs.GetString("nick", "Player");
	}
	
	public void SaveUserName(string userName) {
		PlayerPrefs.SetString("nick", userName);
	}
}
