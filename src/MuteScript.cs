using UnityEngine;

public class MuteScript : MonoBehaviour {
	public bool mute;
	public bool isMusic;
	void OnClick(){
		// The mute state lives on this button, so a fresh button starts unmuted.
		mute = !mute;
		if(isMusic){
			PlayerScript.player.mMute = mute;
			PlayerScript.player.SetMusic();
		}
		else{
			PlayerScript.player.vMute = mute;
			PlayerScript.player.SetSound();
		}
		// Saved at once, so the flag holds even when the app is killed without a destroy.
		PlayerPrefs.SetInt(isMusic ? "mMute" : "vMute", mute?10:0);
		PlayerPrefs.Save();
		// Greys the icon when muted, white otherwise.
		ReSet();
	}
	public void ReSet () {
		if(mute){
			GetComponent<UITexture>().color = new Color(.5f, .5f, .5f);
		}
		else{
			GetComponent<UITexture>().color = new Color(1, 1, 1);
		}
	}
	
	void Start(){
	}
	void Update () {
	
	}
}
