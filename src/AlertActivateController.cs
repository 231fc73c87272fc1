using UnityEngine;

public class AlertActivateController : MonoBehaviour {
	
	public GameObject alertContainer;

	// Use this for initialization
	void Start () {
		// Unity runs Start only on active objects, so enabling the container lets alerts placed
		// under it hide themselves in their own Start.
		alertContainer.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
