/*
 * Toggles the menu on a click or, when enabled, on Escape, loading Menu in the game and tutorial
 * scenes and Menu2 elsewhere; ad banner clicks and interstitial impressions also open Menu in
 * those scenes.
 */
using UnityEngine;
using AMMEvents;


public class ShowMenuButton : MonoBehaviour {
	public GameObject menu;
	public bool toggleByEsc;
	// Use this for initialization
	void Start () {
		AMEvents.Ad.Banner.Click += ShowMenu;
		AMEvents.Ad.Interstitial.Impression += ShowMenu;
	}
	void OnDestroy(){
		AMEvents.Ad.Banner.Click -= ShowMenu;
		AMEvents.Ad.Interstitial.Impression -= ShowMenu;
	}
	void ShowMenu(){
		// Only opens a menu, never closes one, and only in those two scenes.
		if(menu == null)
			if(Application.loadedLevelName == "GameScene" || Application.loadedLevelName == "TutorialScene"){
				menu = Instantiate(Resources.Load("Menu")) as GameObject;
			}
	}
	void OnClick(){
		// A menu destroyed elsewhere compares equal to null in Unity, so the next click opens a
		// new one.
		if(menu == null){
			
			if(Application.loadedLevelName == "GameScene" || Application.loadedLevelName == "TutorialScene"){
				menu = Instantiate(Resources.Load("Menu")) as GameObject;
			}
			else{
				menu = Instantiate(Resources.Load("Menu2")) as GameObject;
			}
		}
		else{
		    Destroy(menu.gameObject);
			menu = null;
		}
	}
	// Update is called once per frame
	void Update () {
		if(toggleByEsc && Input.GetKeyDown(KeyCode.Escape)){
			OnClick();
		}
	}
}
