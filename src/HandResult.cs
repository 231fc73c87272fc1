using UnityEngine;

/// <summary>
/// NotPresent comes first, so it is the zero value resultForHand falls back to.
/// </summary>
public enum HandResult
{
	NotPresent,
	Won,
	Lost,
	Draw,
	Blackjack
}
