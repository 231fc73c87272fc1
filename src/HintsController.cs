/*
 * Plays the action hints one after another in a loop. showHitStandDoubleRoutine picks which hints
 * apply, startAnimating begins the cycle, and each hint's animate ends by calling
 * completedAnimating, which starts the next one. The on or off setting is read from PlayerPrefs
 * under "hints", defaulting to on, and also switches the coin hint.
 */
using UnityEngine;
using System.Collections;

public class HintsController : MonoBehaviour 
{	
	public bool routineShown;
	public HintsCoinController hintsCoinController;	
	public HintsHitController hintsHitController;
	public HintsSplitController hintsSplitController;
	public HintsDoubleController hintsDoubleController;
	public HintsStandController hintsStandController;
	/// <summary>
	/// Hints picked for the current cycle, in play order.
	/// </summary>
	public ArrayList controllersForRoutine;
	/// <summary>
	/// All four action hints, used to hide their sprites together.
	/// </summary>
	public ArrayList controllers;
	
	/// <summary>
	/// Index into controllersForRoutine of the hint now playing.
	/// </summary>
	int currentAnimatedController;
	
	public PlayerCardsController playerCardsController;
	
	public CoinController coinController;
	
	public bool hintsEnabled = true;
	
	void Start()
	{
		
		controllersForRoutine = new ArrayList();
		controllers = new ArrayList();
		controllers.Add(hintsHitController);
		controllers.Add(hintsStandController);
		controllers.Add(hintsDoubleController);
		controllers.Add(hintsSplitController);
		
		hideHitStandDoubleRoutine();
		
		// On first launch the key is written as 1, so hints start enabled.
		if(!PlayerPrefs.HasKey("hints"))
			PlayerPrefs.SetInt("hints", 1);
		
		hintsEnabled = PlayerPrefs.GetInt("hints")==1;
		
		if(!hintsEnabled)
		{
			disableHints();
		}
	}
	
	void Update()
	{
	}
	
	public void showHitStandDoubleRoutine()
	{
		routineShown = true;
		controllersForRoutine.Clear();
		// Stand and double are left out in CoinDropped, before cards are dealt; double also needs
		// canDouble. The order is stand, hit, double, split, and hit is always included, so the
		// list is never empty.
		if(coinController.gameController.gameState != GameState.CoinDropped)
			controllersForRoutine.Add(hintsStandController);
		
		controllersForRoutine.Add(hintsHitController);
		
		if(coinController.canDouble() && coinController.gameController.gameState != GameState.CoinDropped)
			controllersForRoutine.Add(hintsDoubleController);
		
		if(playerCardsController.canSplit())
			controllersForRoutine.Add(hintsSplitController);
		
		startAnimating();
	}
	
	public void startAnimating()
	{
		if(hintsEnabled)
		{
			// Stops any timer left from a previous cycle; -1 makes the first completedAnimating
			// land on index 0.
			iTween.Stop(gameObject);
			currentAnimatedController = -1;
			completedAnimating();
		}
	}
	
	public void completedAnimating()
	{
		currentAnimatedController++;
		// The modulo wraps the cycle: with three hints the order is 0, 1, 2, 0 and so on.
		currentAnimatedController %= controllersForRoutine.Count;
		HintsParentController hint = (HintsParentController)controllersForRoutine[currentAnimatedController];
		hint.animate();
	}
	
	public void hideHitStandDoubleRoutine()
	{
		routineShown = false;
		StopAnimating();
	}
	
	void StopAnimating()
	{
		// Stopping tweens on this object ends the pending completedAnimating timer, and every
		// action hint is then made transparent.
		iTween.Stop(gameObject);
		showGO(false);
	}
	
	private void showGO(bool show)
	{
		foreach(HintsParentController hint in controllers)
		{
			GameObject parent = hint.hintGameObject;
			if(parent)
			{
				// Only the first tk2dSprite under each hint is set, to white with alpha 1 or 0.
				tk2dSprite sprite = parent.GetComponentInChildren<tk2dSprite>();
				if(sprite)
					sprite.color = new Color(1, 1, 1, show ? 1 : 0);
			}
		}
	}
	
	/// <summary>
	/// Restarts whatever was showing when hints were turned off, using the flags that hiding leaves
	/// cleared.
	/// </summary>
	public void enableHints()
	{
		hintsEnabled = hintsCoinController.hintsEnabled = true;
		if(routineShown)
			showHitStandDoubleRoutine();
		
		if(hintsCoinController.hintShown)
			hintsCoinController.showHint();
	}

	public void disableHints()
	{
		hintsEnabled = hintsCoinController.hintsEnabled = false;
		StopAnimating();
		hintsCoinController.StopAnimating();
	}
	
}
