using UnityEngine;

/// <summary>
/// On a card: while draggable, the card follows the touch along x only. Released after moving far
/// enough it asks the game to split, else it goes back.
/// </summary>
public class tk2dUIDragItemOnlyX : MonoBehaviour {
	
	public bool isDraggable;
	public GameController gameController;
	float splitDistance = 50;
	
	tk2dUIItem uiItem;
	bool isDragging;
	Vector3 startPosition;
	float touchStartX;
	
	void Awake () {
		uiItem = GetComponent<tk2dUIItem>();
		uiItem.OnDown += Down;
		uiItem.OnRelease += Release;
	}
	
	void Update () {
		if(isDragging) {
			transform.position = new Vector3(startPosition.x + uiItem.Touch.position.x - touchStartX, startPosition.y, startPosition.z);
		}
	}
	
	void Down() {
		if(!isDraggable)
			return;
		isDragging = true;
		startPosition = transform.position;
		touchStartX = uiItem.Touch.position.x;
	}
	
	void Release() {
		if(!isDragging)
			return;
		isDragging = false;
		if(Mathf.Abs(uiItem.Touch.position.x - touchStartX) >= splitDistance) {
			gameController.splitInitiated();
		} else {
			transform.position = startPosition;
		}
	}
}
