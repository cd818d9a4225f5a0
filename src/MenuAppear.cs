using UnityEngine;

public class MenuAppear : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Pauses the game for as long as this menu exists.
		Time.timeScale = 0;
	}
	void OnDestroy () {
		// Destroying the menu resumes normal time.
		Time.timeScale = 1;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
