using UnityEngine;

public class TutorialButton : MonoBehaviour {
	public TutorialController con;
	public int number;
	void OnClick () {
		// The tutorial controller gets this button's number.
		con.PressButton(number);
	}
	void Start () {

	}
	// Update is called once per frame
	void Update () {
	
	}
}
