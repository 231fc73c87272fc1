using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The cards left in the deck; deck[0] is the top card. A new deck is full and shuffled.
/// </summary>
public class CardDeck
{
	public int deckSize = 52;
	public List<Card> deck = new List<Card>();
	
	public CardDeck()
	{
		Shuffle();
	}
	
	public void Shuffle()
	{
		deck.Clear();
		for(int i = 0; i < deckSize; i++)
		{
			Card card = new Card();
			card.cardType = (Card.CardType)(i / 13);
			card.cardValue = (Card.CardValue)(i % 13 + 1);
			deck.Insert(Random.Range(0, deck.Count + 1), card);
		}
	}
	
	public Card nextCard()
	{
		return takeCard(deck[0]);
	}
	
	public bool isLastCard()
	{
		return deck.Count == 1;
	}
	
	public bool noCardLeft()
	{
		return deck.Count == 0;
	}
	
	/// <summary>
	/// Takes the card that brings a hand of that score to the highest total not over 21, an ace
	/// counting 11 where that fits, else 1. With none, the top card.
	/// </summary>
	public Card nextWinningCard(int score)
	{
		Card best = null;
		int bestTotal = 0;
		foreach(Card card in deck)
		{
			int value = Mathf.Min((int)card.cardValue, 10);
			int total = score + value;
			if(value == 1 && total + 10 <= 21)
				total += 10;
			if(total <= 21 && total > bestTotal)
			{
				best = card;
				bestTotal = total;
			}
		}
		return best == null ? nextCard() : takeCard(best);
	}
	
	/// <summary>
	/// Takes a card that takes the score over 21 if the deck has one, else the card that adds least
	/// to the total, an ace counting 11 where that fits, else 1.
	/// </summary>
	public Card nextLosingCard(int score)
	{
		Card lowest = deck[0];
		int lowestAdded = 22;
		foreach(Card card in deck)
		{
			int value = Mathf.Min((int)card.cardValue, 10);
			if(score + value > 21)
				return takeCard(card);
			if(value == 1 && score + 11 <= 21)
				value = 11;
			if(value < lowestAdded)
			{
				lowest = card;
				lowestAdded = value;
			}
		}
		return takeCard(lowest);
	}
	
	Card takeCard(Card card)
	{
		deck.Remove(card);
		return card;
	}
}
