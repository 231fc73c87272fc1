/*
 * Turns taps on the table into game actions and shows a marker where the touch lands. tapped
 * detects double taps by time, and doubleTapped passes them to the game controller according to
 * its state.
 */
using UnityEngine;

public class DoubleTapGestureController : MonoBehaviour 
{
	public GameController gameController;
	public tk2dUIItem uiItem;
	/// <summary>
	/// Time of the last single tap; -1 after a double tap.
	/// </summary>
	float doubleClickStart;
	
	public GameObject tapIndicator;
	
	void Start()
	{
	}
	
	
	void Update ()
	{
	}
	
	public void doubleTapped()
	{
		if(gameController.gameState == GameState.CoinDropped)
		{
			// In CoinDropped a double tap ends betting; in Gameplay it asks for another card.
			gameController.finishedDroppingCoins();
		}		
		else if(gameController.gameState == GameState.Gameplay)
		{
			gameController.doubleTapped();
		}
	}
	
	public void tapped()
	{
		gameController.soundsController.playKnock();
		
		// Two taps less than 0.3 seconds apart count as a double tap: taps at 2.0 and 2.2 trigger
		// it.
		if(Time.time - doubleClickStart < 0.3f)
		{
			doubleTapped();
			// Resetting to -1 keeps a third quick tap from counting as a second double tap, since
			// the next gap is then at least one second.
			doubleClickStart = -1;
		}
		else
			doubleClickStart = Time.time;
	}
	
	public void downTap()
	{
			
		Vector2 v = uiItem.Touch.position;
		// The z passed in is this object's depth relative to the camera, so the marker appears at
		// the touch point on the table's plane.
		Vector3 world = tk2dUIManager.Instance.UICamera.ScreenToWorldPoint(new Vector3(v.x, v.y, transform.position.z - tk2dUIManager.Instance.UICamera.transform.position.z));
		tapIndicator.transform.position = world;
		tapIndicator.SetActive(true);
	}
	
	public void upTap()
	{
		tapIndicator.SetActive(false);		
	}
	

}
