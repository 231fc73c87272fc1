/*
 * An enum of three values: both, the dealer, or the player.
 */
using UnityEngine;

public enum CoinsDirection
{
	Both,
	Dealer,
	Player
}
