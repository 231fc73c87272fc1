using UnityEngine;

/// <summary>
/// Serializable, so a copied card object gets its own card.
/// </summary>
[System.Serializable]
public class Card
{
	public enum CardType { Clubs, Diamonds, Hearts, Spades }
	public enum CardValue { Ace = 1, Two, Three, Four, Five, Six, Seven, Eight, Nine, Ten, Jack, Queen, King }
	
	public CardType cardType;
	public CardValue cardValue;
}
