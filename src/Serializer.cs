/*
 * Holds the level number and caches the music and sound volumes; the getters read PlayerPrefs
 * once, and the setters update the cache and save at once.
 */
using UnityEngine;

public class Serializer : MonoBehaviour {
	public static int lvlNum;
	/// <summary>
	/// -1 means the value is not loaded yet; a missing key reads as 0.
	/// </summary>
	private static float _musicVolume = -1F;
	private static float _soundVolume = -1F;
	
	public static float MusicVolume(){
		if(_musicVolume == -1F){
			_musicVolume = PlayerPrefs.GetFloat("musicVolume");
		}
		
		return _musicVolume;
	}
	
	/// <summary>
	/// Saves on every call, so each slider change is stored immediately.
	/// </summary>
	public static void MusicVolume(float value){
		_musicVolume = value;
		PlayerPrefs.SetFloat("musicVolume", _musicVolume);
		PlayerPrefs.Save();
	}
	
	public static float SoundVolume(){
		if(_soundVolume == -1F){
			_soundVolume = PlayerPrefs.GetFloat("soundVolume");
		}
		
		return _soundVolume;
	}
	
	public static void SoundVolume(float value){
		_soundVolume = value;
		PlayerPrefs.SetFloat("soundVolume", value);
		PlayerPrefs.Save();
	}
	// Use this for initialization
	void Awake () {
		Debug.Log(PlayerPrefs.GetFloat("musicVolume") + " " + PlayerPrefs.GetFloat("soundVolume"));
	}
	void Start () {
	
	}
	void Update () {
	
	}
}
