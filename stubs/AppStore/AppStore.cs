// Stand-in for the app store's billing service. It answers unpaid: a purchase fails and a restore
// finds nothing. Only a test's own call (internal, seen by the Tests assembly alone) makes it pay.
using System;
using System.Collections.Generic;

public static class AppStore
{
	public static event Action<string> purchaseSucceeded;
	public static event Action<string, string> purchaseFailed;
	static bool pays;
	static List<string> owned = new List<string>();

	internal static void PayForTests(bool value)
	{
		pays = value;
		owned.Clear();
	}

	public static void Purchase(string productId)
	{
		if (pays)
		{
			owned.Add(productId);
			if (purchaseSucceeded != null)
				purchaseSucceeded(productId);
		}
		else if (purchaseFailed != null)
			purchaseFailed(productId, "payment declined");
	}

	/// <summary>
	/// Answers once for each product bought.
	/// </summary>
	public static void RestorePurchases()
	{
		foreach (string productId in owned.ToArray())
			if (purchaseSucceeded != null)
				purchaseSucceeded(productId);
	}
}
