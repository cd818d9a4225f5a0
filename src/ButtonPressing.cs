/*
 * Shifts the button by a small offset while it is held and plays sound 0 on press, then puts it
 * back at its rest position on release.
 */
using UnityEngine;

public class ButtonPressing : MonoBehaviour {
	public Vector3 CurrentScreenCoords;
	public Vector3 PressingCoords;
	public Vector3 addition = new Vector3(-2, -2, 0);
	public bool pressed;
	public int upperBorder;
	public int lowerBorder;
	// Use this for initialization
	void Start () {
		CurrentScreenCoords = transform.localPosition;
		// The pressed position is the rest position plus the offset, e.g. (100,50,0) + (-2,-2,0)
		// gives (98,48,0).
		PressingCoords = transform.localPosition + addition;
	}
	
	void OnPress (bool isDown) {
		if(isDown){
			pressed = true;
			transform.localPosition = PressingCoords;
			PlayerScript.player.Play(0);
		}
		else if (!isDown){
			transform.localPosition = CurrentScreenCoords;
			pressed = false;
		}
	}
	void OnClick(){
	}
	void Update () {
	
	}
}
