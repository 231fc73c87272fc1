using UnityEngine;

/// <summary>
/// The rankings table page: the game server's best scores for one game length.
/// </summary>
public class MenuRankingsTableController : MenuController {
	public enum RankingTimeState { Three, Five, Ten };
	
	public GameObject tableGameObject;
	public GameObject backButton;
	public string serverUrl;
	
	private void Start () {
		base.Start();
		buttonsArrayList.Add(tableGameObject);
		buttonsArrayList.Add(backButton);
		HideButtonsOnStart();
	}
	
	public static int Minutes(RankingTimeState state) {
		return state == RankingTimeState.Ten ? 10 : state == RankingTimeState.Five ? 5 : 3;
	}
	
	/// <summary>
	/// Shows a title naming the game length, then the server's lines, "nick score", best first.
	/// </summary>
	public void SetRankingTimeState(RankingTimeState state) {
		int minutes = Minutes(state);
		WWW www = new WWW(serverUrl + "rankings?time=" + minutes);
		string lines = www.error == null ? www.text : LanguageController.TranslateString("No connection");
		tk2dTextMesh table = tableGameObject.GetComponent<tk2dTextMesh>();
		table.text = minutes + " " + LanguageController.TranslateString("min game") + "\n" + lines;
		table.Commit();
	}
	
	private void BackPressed () {
		Debug.Log("BackPressed");
		menuNavigationController.menuState = MenuNavigationController.MenuState.Rankings;
		HideButtons();
	}
}
