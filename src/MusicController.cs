/*
 * Binds a slider to the shared PlayerScript music volume: Awake loads the stored volume into the
 * slider, then a coroutine pushes the slider value back at the end of every frame.
 */
using UnityEngine;
using System.Collections;

public class MusicController : MonoBehaviour {
	
	public PlayerScript player;
	
	public UISlider scroll;
	
	void Awake(){
		player = PlayerScript.player;
		Debug.Log(player.mVolume);
		scroll.value = player.mVolume;
		StartCoroutine(SetVolume());
	}
	
	IEnumerator SetVolume(){
		yield return new WaitForEndOfFrame();
		while(true){
			yield return new WaitForEndOfFrame();
			// SetMusicValue writes and saves PlayerPrefs on each pass.
			player.SetMusicValue(scroll.value);
			player.SetMusic();
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
