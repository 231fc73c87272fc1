using UnityEngine;

/// <summary>
/// A tray chip follows the touch while pressed; released in the drop zone it is staked through
/// CoinController.createCoin, and either way it goes back to its place in the tray. A staked chip,
/// once enableClicking is called, doesn't drag: a click on it tries to double.
/// </summary>
public class DraggableChip : MonoBehaviour {
	
	public int amount;
	public bool isDragging;
	public bool isDropped;
	public CoinController coinController;
	
	tk2dUIItem uiItem;
	bool clickingEnabled;
	Vector3 trayPosition;
	
	void Awake () {
		uiItem = GetComponent<tk2dUIItem>();
		uiItem.OnDown += Down;
		uiItem.OnRelease += Release;
		uiItem.OnClick += Click;
	}
	
	void Update () {
		if(isDragging) {
			transform.position = touchPosition();
		}
	}
	
	public void enableClicking() {
		clickingEnabled = true;
	}
	
	Vector3 touchPosition() {
		Vector2 v = uiItem.Touch.position;
		Camera uiCamera = tk2dUIManager.Instance.UICamera;
		return uiCamera.ScreenToWorldPoint(new Vector3(v.x, v.y, transform.position.z - uiCamera.transform.position.z));
	}
	
	void Down() {
		if(clickingEnabled)
			return;
		isDragging = true;
		trayPosition = transform.localPosition;
	}
	
	void Release() {
		if(!isDragging)
			return;
		transform.position = touchPosition();
		if(coinController.dropInZone(uiItem.Touch.position)) {
			coinController.createCoin(gameObject);
		}
		isDragging = false;
		transform.localPosition = trayPosition;
	}
	
	void Click() {
		if(clickingEnabled)
			coinController.tryToDouble();
	}
}
