using UnityEngine;

public class MonsterDie : MonsterEventablePattern {
	public override void OnDie () {
		// Each kill adds 1 to the combo and plays sound 1.
		ComboController.Got(1);
		PlayerScript.player.Play(1);
	}
	// Update is called once per frame
	void Update () {
	}
}
