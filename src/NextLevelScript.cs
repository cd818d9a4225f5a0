using UnityEngine;

public class NextLevelScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	void OnClick(){
		// Loads by build index 1, not by name.
		Application.LoadLevel(1);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
