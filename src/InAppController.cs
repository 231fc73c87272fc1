using UnityEngine;

/// <summary>
/// The bought time packs (5, 10 and 25 %). Purchases go to the app store; a confirmed purchase or
/// restore is kept in PlayerPrefs and greys its button. Answers count only while the store is open.
/// </summary>
public class InAppController : MonoBehaviour {
	
	public MenuAddTimeController menuAddTimeController;
	
	string productId(int percentage) {
		return "time" + percentage + "percent";
	}
	
	public bool timePercentagePurchased(int percentage) {
		return PlayerPrefs.GetInt(productId(percentage)) == 1;
	}
	
	public void buyTimePercentage(int percentage) {
		AppStore.Purchase(productId(percentage));
	}
	
	public void restorePurchases() {
		AppStore.RestorePurchases();
	}
	
	public void openStore() {
		AppStore.purchaseSucceeded += purchaseSucceeded;
		AppStore.purchaseFailed += purchaseFailed;
	}
	
	public void closeStore() {
		AppStore.purchaseSucceeded -= purchaseSucceeded;
		AppStore.purchaseFailed -= purchaseFailed;
	}
	
	void purchaseSucceeded(string product) {
		PlayerPrefs.SetInt(product, 1);
		menuAddTimeController.UpdateStoreButtons();
	}
	
	void purchaseFailed(string product, string error) {
		Debug.Log("purchase failed: " + product + " " + error);
	}
}
