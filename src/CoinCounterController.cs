/*
 * Keeps the running value of the chips on the table, shows it as text, and places that text at the
 * average position of the table chips. CoinController feeds every accepted chip through
 * acceptValue and clears totalAmount at payout.
 */
using UnityEngine;
using System.Collections;

public class CoinCounterController : MonoBehaviour 
{
	public GameObject counterAnchor;
	public GameObject left;
	public GameObject center;
	public CoinController coinController;
	public tk2dTextMesh countText;
	/// <summary>
	/// Sum of the chip values accepted since the last payout; the coin controller sets it back to
	/// 0.
	/// </summary>
	public int totalAmount;
	public GameController gameController;
	
	void Start()
	{
	}
	
	void Update()
	{
	}
	
	public void showCounter()
	{
		counterAnchor.SetActive(true);
	}
	
	public void hideCounter()
	{
		counterAnchor.SetActive(false);
	}
	
	public void acceptValue(int val, bool reposition)
	{
		totalAmount += val;
		countText.text = totalAmount.ToString();
		// Commit makes the new text take effect on the tk2d text mesh.
		countText.Commit();
		
		if(reposition)
			repositionCounter(false);
		
		showCounter();
		// Called for every chip, but only the first one changes game state, since the game
		// controller acts on it only while in DropCoins.
		gameController.finishedDroppingFirstCoin();
	}
	
	public void repositionCounter(bool animate)
	{
		ArrayList coins = coinController.droppedCoins;
		float centerX = 0, centerY = 0;
		int iterations = 0;
		foreach(GameObject o in coins)
		{
			// Averages the chip positions: chips at (0, 0) and (100, 40) put the counter at (50,
			// 20), keeping its own depth.
			centerX += o.transform.position.x;		
			centerY += o.transform.position.y;
			iterations++;
		}
		
		centerX /= iterations;
		centerY /= iterations;
		
		// A time of 0 moves the counter at once instead of animating.
		iTween.MoveTo(counterAnchor, new Vector3(centerX, centerY, counterAnchor.transform.position.z), animate ? 1 : 0);
		// The left piece and the centre's x scale are both derived from the rendered width of the
		// text, so the display follows the number's length.
		left.transform.position = new Vector3(left.transform.parent.position.x-65 - countText.renderer.bounds.size.x*.75f, left.transform.position.y, left.transform.position.z);
		center.transform.localScale = new Vector3(-countText.renderer.bounds.size.x/2, 1, 1);
	}
}
