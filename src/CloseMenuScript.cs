using UnityEngine;

public class CloseMenuScript : MonoBehaviour {

	void OnClick () {
		// Destroys the whole parent menu, not just this button.
		Destroy(transform.parent.gameObject);
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
