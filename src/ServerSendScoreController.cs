using UnityEngine;

/// <summary>
/// Sends a score to the game server's ranking of that game length, under the saved nick.
/// </summary>
public class ServerSendScoreController : MonoBehaviour {
	
	public string serverUrl;
	public ServerRegisterUserController serverRegisterUserController;
	
	public void SendScore(MenuRankingsTableController.RankingTimeState rankingState, int score) {
		string url = serverUrl + "score?name=" + WWW.EscapeURL(serverRegisterUserController.GetUserName())
			+ "&time=" + MenuRankingsTableController.Minutes(rankingState) + "&score=" + score;
		WWW www = new WWW(url);
		Debug.Log(www.error == null ? "score sent: " + www.text : "score not sent: " + www.error);
	}
}
