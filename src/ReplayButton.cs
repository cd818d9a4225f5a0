using UnityEngine;

public class ReplayButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	void OnClick(){
		// Reloads the current scene to restart it.
		Application.LoadLevel(Application.loadedLevelName);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
