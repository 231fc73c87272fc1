/*
 * Manages the betting chips: a tray of chip prefabs the player drags from, the chips placed on the
 * table, and where those chips go when a round ends. createCoin copies a dragged tray chip onto
 * the table and charges the score; acceptCoin registers any table chip with the coin counter, and
 * reshuffleZ restacks depth after each change. checkCoinsToHide shows only the tray chips the
 * current score can pay for. The giveCoinsTo methods slide the table chips off and destroy them,
 * and giveCoinsFromBoth duplicates the bet for a double. Start must fill downCoins before
 * checkCoinsToHide indexes it.
 */
using UnityEngine;
using System.Collections;

public class CoinController : MonoBehaviour
{
	public GameObject coinAnchor;
	public Vector3 coinAnchorStartingPosition;
	public GameObject coin1;
	public GameObject coin5;
	public GameObject coin10;
	public GameObject coin25;
	public GameObject coin100;
	public GameObject coin1000;
	public GameObject dropZone;	
	/// <summary>
	/// Chips currently on the table, in the order they were accepted; that order sets their depth
	/// and which half each one goes to in giveCoinsToBoth and giveCoinsFromBoth.
	/// </summary>
	public ArrayList droppedCoins;
	/// <summary>
	/// Tray chips in ascending value order, coin1 to coin1000; checkCoinsToHide relies on indexes 0
	/// to 5 matching that order.
	/// </summary>
	public ArrayList downCoins;
	public CoinCounterController coinCounterController;
	public ScoreController scoreController;
	public GameController gameController;
	/// <summary>
	/// Chips placed since the tray was last shown; it is passed to the chip sound and reset by
	/// showCoins.
	/// </summary>
	public int coinsTossed;
	
	/// <summary>
	/// Also scales randomCoinPositionOnTable, whose spread is a quarter of this radius.
	/// </summary>
	float dropZoneRadius = 200;
	
	void Start()
	{
		coinAnchorStartingPosition = coinAnchor.transform.position;
		droppedCoins = new ArrayList();
		downCoins = new ArrayList();
		downCoins.Add(coin1);
		downCoins.Add(coin5);
		downCoins.Add(coin10);
		downCoins.Add(coin25);
		downCoins.Add(coin100);
		downCoins.Add(coin1000);
		
		checkCoinsToHide();
	}
	
	void Update ()
	{
	}
	
	public bool dropInZone(Vector2 point)
	{		
		// The drop zone position converts to a Vector2, so only x and y count: a point 150 units
		// from the zone centre is inside, and one at 200 is not.
		return Vector2.Distance(point, dropZone.transform.position) < dropZoneRadius;
	}
	
	/// <summary>
	/// Stops any tween on the source chip before copying it, so the copy is taken from where the
	/// source currently is. The copy keeps the source's parent and is then shifted by that parent's
	/// position.
	/// </summary>
	public GameObject instantiateCoin(GameObject coin)
	{
		iTween.Stop(coin);
		GameObject droppedCoin = (GameObject)Instantiate(coin);
		droppedCoin.transform.parent = coin.transform.parent;
		droppedCoin.transform.position += droppedCoin.transform.parent.position;
		return droppedCoin;
	}
	
	/// <summary>
	/// Called with a tray chip the player dragged into play. The counter, score and tray visibility
	/// all update here, so each placed chip is charged exactly once.
	/// </summary>
	public void createCoin(GameObject droppedCoin)
	{		
		coinsTossed++;
		gameController.soundsController.playChip(coinsTossed);
		
		GameObject g = instantiateCoin(droppedCoin);
		// Reparenting to the source's grandparent means later moves of the source's parent, such
		// as the tray, do not carry the placed chip along.
		g.transform.parent = droppedCoin.transform.parent.parent;
		
		acceptCoin(g, true);
		
		DraggableChip chip = g.GetComponent<DraggableChip>();
		
		iTween.ScaleTo(g, new Vector3(0.5f, 0.5f, 0.5f), 0.3f);
		
		chip.isDropped = true;
		// Charging the score before checkCoinsToHide means the tray immediately drops chips the
		// player can no longer afford.
		scoreController.spendMoney(chip.amount);
		chip.isDragging = false;
		
		checkCoinsToHide();
		reshuffleZ();
	}
	
	/// <summary>
	/// Iterates over a clone of the list, so the input list is left unchanged; each copy keeps its
	/// original's rotation and parent, but is placed at a random table position.
	/// </summary>
	public ArrayList randomizeCoins(ArrayList coins)
	{
		ArrayList fakeCoins = new ArrayList();
		foreach(GameObject g in (ArrayList)coins.Clone())
		{
			GameObject c = (GameObject)Instantiate(g, randomCoinPositionOnTable(), g.transform.rotation);
			c.transform.parent = g.transform.parent;
			fakeCoins.Add(c);
		}
		
		return fakeCoins;
	}
	
	public Vector3 randomCoinPositionOnTable()
	{
		// With the radius of 200 the inset is 50, so x and y each fall within 50 units of the drop
		// zone centre, a 100 by 100 square, at the drop zone's depth.
		float inset = dropZoneRadius/4;
		Vector3 v = new Vector3(Random.Range(dropZone.transform.position.x - inset, dropZone.transform.position.x + inset), 
			Random.Range(dropZone.transform.position.y - inset, dropZone.transform.position.y + inset), 
			dropZone.transform.position.z);
		
		return v;
	}
	
	/// <summary>
	/// The reposition flag is passed on to the counter: createCoin passes true, while
	/// giveCoinsFromBoth passes false and repositions the counter once after all copies are added.
	/// </summary>
	public void acceptCoin(GameObject coin, bool reposition)
	{
		droppedCoins.Add(coin);
		DraggableChip chip = coin.GetComponent<DraggableChip>();
		chip.enableClicking();
		coinCounterController.acceptValue(chip.amount, reposition);
		reshuffleZ();
	}
	
	/// <summary>
	/// Gives every chip a distinct depth in list order. Table chips start at -50.01 and fall by
	/// 0.01 each, so three chips get -50.01, -50.02 and -50.03, and the newest has the smallest z.
	/// Tray chips are stepped the same way down from the anchor's depth.
	/// </summary>
	void reshuffleZ()
	{
		float zValue = -50;
		
		foreach(GameObject g in droppedCoins)
			g.transform.position = new Vector3(g.transform.position.x, g.transform.position.y, zValue-=.01f);
		
		zValue = coinAnchor.transform.position.z;
		
		foreach(GameObject g in downCoins)
			g.transform.position = new Vector3(g.transform.position.x, g.transform.position.y, zValue-=.01f);
		
		
	}
	
	void show1000()
	{
		// Moves the tray 105 units left of its starting x to make room for the 1000 chip.
		coinAnchor.transform.position = new Vector3(coinAnchorStartingPosition.x - 105, coinAnchor.transform.position.y, coinAnchor.transform.position.z);
	}
	
	void hide1000()
	{
		// Puts the tray back on its parent's x when the 1000 chip is hidden.
		coinAnchor.transform.position = new Vector3(coinAnchor.transform.parent.position.x, coinAnchor.transform.position.y, coinAnchor.transform.position.z);
	}
	
	void checkCoinsToHide()
	{
		// Each tray chip is shown only when the score is at least its value: with a score of 30,
		// the 1, 5, 10 and 25 chips show and the 100 and 1000 chips do not.
		if(scoreController.score >= 1000)
			show1000();
		else
			hide1000();
		
		((GameObject)downCoins[5]).SetActive(scoreController.score >= 1000);
		((GameObject)downCoins[4]).SetActive(scoreController.score >= 100);
		((GameObject)downCoins[3]).SetActive(scoreController.score >= 25);
		((GameObject)downCoins[2]).SetActive(scoreController.score >= 10);
		((GameObject)downCoins[1]).SetActive(scoreController.score >= 5);
		((GameObject)downCoins[0]).SetActive(scoreController.score >= 1);
		
	}
	
	public void hideCoins()
	{
		
		// Slides the tray 120 units down over one second; showCoins moves it back up by the same
		// amount.
		iTween.MoveBy(coinAnchor, new Vector3(0, -120, 0), 1f);
	}
	
	public void showCoins()
	{
		// Resets the per-round count and refreshes which chips are affordable before the tray
		// slides back in.
		coinsTossed = 0;
		checkCoinsToHide();
		iTween.MoveBy(coinAnchor, new Vector3(0, 120, 0), 1f);
	}
	
	public void giveCoinsToPlayer()
	{
		gameController.soundsController.playStick();
		foreach(GameObject g in droppedCoins)
		{
			// Player payout: each chip slides 800 units down over one second and is destroyed at
			// 1.5 seconds, after the slide has ended.
			iTween.MoveBy(g, iTween.Hash("amount", new Vector3(0, -800, 0), "time", 1));
			Destroy(g, 1.5f);
		}
		
		// Clearing the list and zeroing the counter total leaves no bet for the next round.
		droppedCoins.Clear();
		coinCounterController.hideCounter();
		coinCounterController.totalAmount = 0;
	}
	
	public void giveCoinsToDealer()
	{
		gameController.soundsController.playStick();
		foreach(GameObject g in droppedCoins)
		{
			// Same as giveCoinsToPlayer, but the chips slide 800 units up.
			iTween.MoveBy(g, iTween.Hash("amount", new Vector3(0, 800, 0), "time", 1));
			Destroy(g, 1.5f);	
		}
		
		droppedCoins.Clear();
		coinCounterController.hideCounter();
		coinCounterController.totalAmount = 0;
	}
	
	public void giveCoinsToBoth()
	{
		gameController.soundsController.playStick();
		
		// Integer division splits the chips: with five chips, the first two slide up like the
		// dealer payout and the last three slide down like the player payout.
		for(int i = 0; i < droppedCoins.Count/2; i++)
		{
			GameObject g = (GameObject)droppedCoins[i];
			iTween.MoveBy(g, iTween.Hash("amount", new Vector3(0, 800, 0), "time", 1));
			Destroy(g, 1.5f);	
		}
		
		for(int i = droppedCoins.Count/2; i < droppedCoins.Count; i++)
		{
			GameObject g = (GameObject)droppedCoins[i];
			iTween.MoveBy(g, iTween.Hash("amount", new Vector3(0, -800, 0), "time", 1));
			Destroy(g, 1.5f);
		}
		
		droppedCoins.Clear();
		coinCounterController.hideCounter();
		coinCounterController.totalAmount = 0;
	}
	
	public void giveCoinsFromBoth()
	{
		gameController.soundsController.playStick();
		
		// The count is taken before the loop because acceptCoin grows the list; only the original
		// n chips are copied, each to a random table spot, which doubles the counter total.
		int count = droppedCoins.Count;
		for(int i = 0; i < count; i++)
		{
			GameObject g = (GameObject)droppedCoins[i];
			GameObject fakeCoin = instantiateCoin(g);
			fakeCoin.transform.position = randomCoinPositionOnTable();	
			acceptCoin(fakeCoin, false);
		}
		
		coinCounterController.repositionCounter(true);
		
		// Now 2n chips. Indexes 0 to n-1 are the originals and stay put. The copies from n up to
		// 3n/2 start 800 units below and slide up into place, and the rest start 800 units above
		// and slide down, so their final positions are unchanged.
		count = droppedCoins.Count;
		
		for(int i = count/2; i < 3*count/4 ; i++)
		{
			GameObject g = (GameObject)droppedCoins[i];
			g.transform.position += new Vector3(0, -800, 0);
			iTween.MoveBy(g, iTween.Hash("amount", new Vector3(0, 800, 0), "time", 1));
		}
		
		for(int i = 3*count/4; i < count; i++)
		{
			GameObject g = (GameObject)droppedCoins[i];
			g.transform.position += new Vector3(0, 800, 0);
			iTween.MoveBy(g, iTween.Hash("amount", new Vector3(0, -800, 0), "time", 1));
		}
		
		// This tween has no movement amount and works as a one-second timer that calls
		// finishedAddingCoins on the game controller.
		iTween.MoveBy(gameObject, iTween.Hash("time", 1, "oncomplete", "finishedAddingCoins", "oncompletetarget", gameController.gameObject));
		
		// The total is already doubled here: a 100 bet becomes 200, and 200/4 = 50 is taken from
		// the score, the same half-bet that canDouble checks.
		scoreController.score -= coinCounterController.totalAmount/4;
	}
	
	public bool canDouble()
	{
		// With a counter total of 50, doubling needs a score of at least 25, and it is refused
		// once the split hand holds any cards.
		int amount = coinCounterController.totalAmount/2;
		return scoreController.score >= amount && gameController.cardDeckController.splitCardsController.cards.Count==0;
	}
	
	public void tryToDouble()
	{
		if(canDouble())
			gameController.didDouble();
	}
	

}
