/*
 * Drops a "blackjack" banner from 540 units above its parent, raises it again, and meanwhile
 * accepts the given coins in random order and drops them from the same height. When the rise ends,
 * iTween calls OnComplete, which only sets a flag. The next Update then calls
 * gameController.finishedAddingCoins once and clears the flag, so the notice is sent from the
 * frame loop.
 */
using UnityEngine;
using System.Collections;

public class BlackjackController : MonoBehaviour {
	
	public GameController gameController;
	public CoinController coinController;
	public GameObject blackjack;
	
	bool informGameController = false;
	
	// Use this for initialization
	void Start () {
		blackjack.transform.position = moveBlackjackOut();
		blackjack.SetActive(true);
    }
    
    // Update is called once per frame
    void Update () {
		if(informGameController){
			gameController.finishedAddingCoins ();
			informGameController = false;
		}
	}
	
	Vector3 moveBlackjackOut(){
		// The off-screen spot keeps x and z and puts y 540 above the parent; a parent at y 0 gives
		// y 540.
		return new Vector3 (blackjack.transform.position.x, blackjack.transform.parent.position.y + 540, blackjack.transform.position.z);
	}
	
	public void addCoins(ArrayList coinGameObjects){
		gameController.soundsController.playStick();
		blackjack.transform.position = moveBlackjackOut ();
		// The drop takes 1 second. The second tween is delayed by 1 second, so the rise starts as
		// the drop ends, and its completion triggers OnComplete.
		iTween.MoveTo(blackjack, new Vector3(blackjack.transform.position.x, blackjack.transform.parent.position.y, blackjack.transform.position.z), 1);
		iTween.MoveTo(blackjack, iTween.Hash("position", moveBlackjackOut(),
                                                    "easeType", "easeInOutExpo",
                                                    "time", 1,
                                                    "delay", 1,
                                                    "onComplete", "OnComplete",
		                                    "onCompleteTarget", this.gameObject));
		ArrayList coinsOrder = coinController.randomizeCoins(coinGameObjects);
		foreach(GameObject coinGO in coinsOrder){
			coinController.acceptCoin(coinGO, false);
		}
		// The counter is repositioned once all coins are accepted, before they animate.
		coinController.coinCounterController.repositionCounter(true);
		foreach(GameObject coinGO in coinsOrder){
			// Each coin is lifted 540 and then moved back down by 540, so it falls to the spot it
			// held right after acceptCoin.
			coinGO.transform.position += new Vector3(0.0f, 540.0f, 0.0f);
			iTween.MoveBy(coinGO, new Vector3(0.0f, -540.0f, 0.0f), 1.0f);
		}
	}
	
	void OnComplete (){
		informGameController = true;
	}
}
