/*
 * Base class for one hand. It holds the dealt card objects, computes a blackjack score shown on a
 * counter text mesh, and dims or undims the cards and counter. The layout hooks finalCardPosition,
 * nextCardRotation, moveCards and moveCounter are virtual with placeholder bodies for subclasses
 * to override. cards is created in Start.
 */
using UnityEngine;
using System.Collections;

public class CardsController : MonoBehaviour {

	public GameObject referenceCard;
	public GameObject counter;
	
	public ArrayList cards;
	
	public int score = 0;
	
	public GameController gameController;
	
	public Vector3 counterInitialPosition;
	
	// Use this for initialization
	public virtual  void Start () {
		cards = new ArrayList ();
		// The counter's start position is saved so hideCounter can return it there after any
		// moves.
		counterInitialPosition = counter.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void acceptCard(GameObject card) {
		cards.Add (card);
	}
	
	public void showCounter() {
		counter.SetActive(true);
	}
	
	public void hideCounter() {
		counter.SetActive(false);
		counter.transform.position = counterInitialPosition;
	}
	
	/// <summary>
	/// Values over 10 are capped at 10, and each ace first counts 11. Then, once per ace, 10 is
	/// taken off while the total is over 21. For example, A, A, 9 gives 11+11+9 = 31, which becomes
	/// 21.
	/// </summary>
	public virtual void refreshCounter() {
		score = 0;
		int numberOfAces = 0;
		
		foreach(GameObject cardGameObject in cards) {
			CardGameObject card = cardGameObject.GetComponent<CardGameObject>();
			
			int cardValue = (int)card.card.cardValue;
			cardValue = Mathf.Min(cardValue, 10);
			
			score += cardValue;
			
			if(cardValue == 1) {
				numberOfAces++;
				score += 10;
			}
		}
		
		for(int i = 0; i < numberOfAces; i++){
			if(score > 21){
				score -= 10;
			}
		}
		
		refreshMesh();
	}
	
	public void refreshMesh() {
		tk2dTextMesh textMesh = counter.GetComponent<tk2dTextMesh>();
		textMesh.text = score.ToString();
		textMesh.Commit();
	}
	
	public virtual void moveCounter() {
		
	}
	
	public virtual Vector3 finalCardPosition(GameObject card) {
		return Vector3.one;
	}
	
	public virtual Vector3 nextCardRotation() {
		return Vector3.one;
	}
	
	public virtual void moveCards() {}
	
	public void dimmCards() {
		cardsDimmer(true);
	}
	
	public void undimmCards() {
		cardsDimmer(false);
	}
	
	public void cardsDimmer(bool dimm){
		foreach(GameObject cardGO in cards) {
			CardGameObject card = cardGO.GetComponent<CardGameObject>();

			tk2dBaseSprite frontSprite = card.frontSprite.GetComponent<tk2dBaseSprite>();
			tk2dBaseSprite backSprite = card.backSprite.GetComponent<tk2dBaseSprite>();
			
			// Dimmed cards use alpha 0.5. The back sprite copies the front color, and the counter
			// text gets the same alpha.
			frontSprite.color = new Color(1.0f, 1.0f, 1.0f, dimm?0.5f:1.0f);
			
			backSprite.color = frontSprite.color;
		}
		
		tk2dTextMesh counterMesh = counter.GetComponent<tk2dTextMesh>();
		counterMesh.color = new Color(1.0f, 1.0f, 1.0f, dimm?0.5f:1.0f);
		counterMesh.Commit();
	}
}
