/*
 * A color selector: Start selects only the R one, and a click toggles the enlarged selection,
 * writes the key to LaunchScript when selecting, and reports the key to the controller.
 */
using UnityEngine;

public class SetColor : MonoBehaviour {
	public string key;
	public bool isSelected;
	public LaunchScript controller;
	// Use this for initialization
	void Start () {
		if(key == "R"){
			Select();
		}
	}
	public void Select(){
		transform.localScale = new Vector3(1.1f, 1.1f,1.1f);
		LaunchScript.key = key;
		isSelected = true;
	}
	/// <summary>
	/// Leaves LaunchScript.key unchanged.
	/// </summary>
	public void DeSelect(){
		transform.localScale = new Vector3(1f, 1f,1f);
		isSelected = false;
	}
	void OnClick(){
		PlayerScript.player.Play(0);
		if(isSelected){
			DeSelect();
		}
		else{
			Select();
		}
		controller.Select(key);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
