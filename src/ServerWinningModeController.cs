using UnityEngine;

/// <summary>
/// Asks the game server whether winning mode is on.
/// </summary>
public class ServerWinningModeController : MonoBehaviour {
	
	public string serverUrl;
	bool winningMode;
	
	void Awake () {
		WWW www = new WWW(serverUrl + "winningmode");
		winningMode = www.error == null && www.text == "1";
	}
	
	public bool WinningMode() {
		return winningMode;
	}
}
