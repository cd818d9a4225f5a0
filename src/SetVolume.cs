/*
 * Binds a slider to the stored sound or music volume: Start loads the saved value, and setVolume
 * writes the slider's value back and saves it.
 */
using UnityEngine;

public class SetVolume : MonoBehaviour {
	public bool isSound;
	public float volume;
	void Start () {
		if(isSound){
			GetComponent<UISlider>().value = Serializer.SoundVolume();
		}
		else{
			GetComponent<UISlider>().value = Serializer.MusicVolume();
		}
	}
	public void setVolume () {
		volume = GetComponent<UISlider>().value;
		if(isSound){
			Serializer.SoundVolume(GetComponent<UISlider>().value);
		}
		else{
			Serializer.MusicVolume(GetComponent<UISlider>().value);
		}
	}
	void Update () {
	
	}
}
