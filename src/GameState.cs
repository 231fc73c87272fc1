/*
 * Eleven states in declared order; DropCoins, first, is zero.
 */
using UnityEngine;

public enum GameState
{
	DropCoins,
	CoinDropped,
	AddingCoins,
	DealingCards,
	Gameplay,
	Splitting,
	Doubling,
	ShowingDealersCards,
	ShowingResult,
	CollectingCards,
	ShufflingCards
}
