using UnityEngine;

/// <summary>
/// On the card object: its card and the sprites of its two faces.
/// </summary>
public class CardGameObject : MonoBehaviour {
	
	public Card card = new Card();
	public tk2dSprite frontSprite;
	public tk2dSprite backSprite;
	
	/// <summary>
	/// Shows the card's face, a sprite named after suit and value such as "Hearts_12".
	/// </summary>
	public void UpdateSprite() {
		frontSprite.SetSprite(card.cardType.ToString() + "_" + (int)card.cardValue);
	}
}
