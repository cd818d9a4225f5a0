using UnityEngine;

public class ShootingScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	void OnClick () {
		// Fires with the colour last selected by SetColor.
		LaunchScript.Launch();
	}
	// Update is called once per frame
	void Update () {
	
	}
}
