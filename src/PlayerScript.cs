/*
 * Keeps one persistent audio object reached through the static player property, which finds or
 * creates it on first use. Volumes live in PlayerPrefs and are mirrored in mVolume and sVolume.
 * Mute flags are stored as ints, where 10 means muted. Setters write PlayerPrefs first, then apply
 * the value to the AudioSources.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour {
	
	private static PlayerScript _player;
	public float mVolume, sVolume;
	public bool mMute, vMute;
	public AudioSource[] sound;
	public AudioSource music;
	public AudioSource vMusic;
	public static PlayerScript player{
		get{
			// Looks for an existing clone by name before loading the Player prefab from Resources,
			// so later reads reuse the cached component.
			if(_player == null){
				GameObject player = GameObject.Find("Player(Clone)");
				if(player == null)
					player = Instantiate(Resources.Load("Player")) as GameObject;
				_player = player.GetComponent<PlayerScript>();
			}
			return _player;
		}
		set{
			
		}		
	}
	private float musicVolume{
		get{
			return PlayerPrefs.GetFloat("musicVolume", 0.5f);
		}
		set{
			PlayerPrefs.SetFloat("musicVolume", value);
			PlayerPrefs.Save();
		}
	}
	private float soundVolume{
		get{
			return PlayerPrefs.GetFloat("soundVolume", 0.5f);
		}
		set{
			PlayerPrefs.SetFloat("soundVolume", value);
			PlayerPrefs.Save();
		}
	}
	
	void Awake(){
		DontDestroyOnLoad(this);

		// Keeps the screen from dimming while the game runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// On the first run both volumes default to 0.5 and mutes are off. Later runs restore the
		// saved values.
		if(!PlayerPrefs.HasKey("musicVolume")){
			PlayerPrefs.SetFloat("musicVolume", 0.5f);
			musicVolume = 0.5f;
			mVolume = 0.5f;
			PlayerPrefs.SetFloat("soundVolume", 0.5f);
			soundVolume = 0.5f;
			sVolume = 0.5f;
			mMute = false;			vMute = false;
			PlayerPrefs.Save();
		}
		else{
			// Any stored value other than 10, including a missing key read as 0, means not muted.
			mMute = (PlayerPrefs.GetInt("mMute") == 10);
			vMute = (PlayerPrefs.GetInt("vMute") == 10);
			mVolume = PlayerPrefs.GetFloat("musicVolume");
			musicVolume = PlayerPrefs.GetFloat("musicVolume");
			soundVolume = PlayerPrefs.GetFloat("soundVolume");
			sVolume = PlayerPrefs.GetFloat("soundVolume");
			PlayerPrefs.Save();
		}
		// music is stopped and vMusic started, so vMusic is what plays at start. Both get the
		// music volume.
		SetMusic();
		music.Stop();
		SetSound();
		vMusic.Play();
	}
	
	public float GetMusicVolume(){
		return musicVolume;
	}
	public float GetSoundVolume(){
		return soundVolume;
	}
	public void SetSoundValue(float inValue){
		soundVolume = inValue;
		sVolume = inValue;
		SetSound();
	}
	public void SetMusicValue(float inValue){
		musicVolume = inValue;
		mVolume = inValue;
		SetMusic();
	}
	public void SetSound(){
		if(!vMute){
			foreach(AudioSource a in sound){
				a.volume = soundVolume;
			}
		}
		else{
			foreach(AudioSource a in sound){
				a.volume = 0;
			}
		}
	}
	public void SetMusic(){
		music.volume = mMute ? 0 : mVolume;
		vMusic.volume = mMute ? 0 : mVolume;
	}
	public void PauseSound(bool pause){
		AudioListener.pause = pause;
	}
	public bool Play(int number){
		// Out-of-range indexes return false. A clip that is already playing restarts and returns
		// false, so true means it was idle.
		if(number < sound.Length && number >= 0){
			if(sound[number].isPlaying){
				sound[number].Play();
				return false;
			}
			sound[number].Play();
			return true;
		}
		return false;
	}
	
	void OnDestroy(){
		// MuteScript already saves the mute flags as they change; they are written once more here.
		PlayerPrefs.SetInt("mMute", mMute?10:0);
		PlayerPrefs.SetInt("vMute", vMute?10:0);
	}
	void Update () {
	}
}
