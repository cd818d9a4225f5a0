using UnityEngine;

public class BackToMenuButton : MonoBehaviour {
	public string SceneName;
	// Use this for initialization
	void Start () {
		// In the menu the game music stops and the menu music starts only if not already playing.
		if(Application.loadedLevelName == "MenuScene"){
			PlayerScript.player.music.Stop();
		}
		if(Application.loadedLevelName == "MenuScene" && !PlayerScript.player.vMusic.isPlaying){
			PlayerScript.player.vMusic.Play();
		}
	}
	void OnClick () {
		Application.LoadLevel(SceneName);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
