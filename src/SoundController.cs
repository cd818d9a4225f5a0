/*
 * Mirrors MusicController for the sound volume: Awake sets the slider from sVolume, then both the
 * coroutine and Update push the slider value to the player each frame.
 */
using UnityEngine;
using System;
using System.Collections;

public class SoundController : MonoBehaviour {

	public PlayerScript player;
	
	public UISlider scroll;
	
	void Awake(){
		player = PlayerScript.player;
		scroll.value = player.sVolume;
		StartCoroutine(SetVolume());
	}
	
	IEnumerator SetVolume(){
		yield return new WaitForEndOfFrame();
		while(true){
			yield return new WaitForEndOfFrame();
			player.SetSoundValue(scroll.value);
			player.SetSound();
		}
	}

	void Update () {
		// A null player is fetched again and the slider reset from PlayerPrefs. Null reference
		// exceptions are caught and ignored.
		try{
			if(player == null){
				player = PlayerScript.player;
				scroll.value = player.GetSoundVolume();
			}
			else {
				player.SetSoundValue(scroll.value);
				player.SetSound();
			}
		}
		catch(NullReferenceException exc){
			
		}
	}
}
