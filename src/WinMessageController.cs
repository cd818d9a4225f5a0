/*
 * Fills the result labels with the localized score and best score and stores a new best when it is
 * beaten. It then pauses music while sound 2 plays.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WinMessageController : MonoBehaviour {
	public UILabel yourScore;
	public UILabel hiScore;
	public UILabel record;
	
	void Start () {
		yourScore.trueTypeFont = FontSelector.GetFont();
		hiScore.trueTypeFont = FontSelector.GetFont();
		record.trueTypeFont = FontSelector.GetFont();
		yourScore.text = Words.GetWords("yourResult")
							+ " : " + ScoreController.sScore.ToString();
		// A missing BEST key reads as 0, so any positive score sets the first record. An equal
		// score does not.
		int best = PlayerPrefs.GetInt("BEST");
		hiScore.text = Words.GetWords("ghost_maze_bestresult")
							+ " : " + best.ToString();
		if(best < ScoreController.sScore){
			record.text = Words.GetWords("Forest_smokechaser_newrecord");
			PlayerPrefs.SetInt("BEST", ScoreController.sScore);
		}
		else {
			record.text = "";
		}
		StartCoroutine(IMusic());
	}
	IEnumerator IMusic(){
		PlayerScript.player.music.Stop();
		PlayerScript.player.Play(2);
		Debug.Log("Started waiting");
		// Checked once per frame, so music resumes only after clip 2 stops.
		while(PlayerScript.player.sound[2].isPlaying){
			yield return 0;
		}
		Debug.Log("Stopped waiting");
		PlayerScript.player.music.Play();
	}
	void Update () {
	
	}
}
