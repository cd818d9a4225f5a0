using UnityEngine;

public class MissleKey : MissleEventPattern {
	public string keyString = "";

	protected override void OnSpawn(Library.MissleSignature inSign){
		// The colour name used to match a missile with a monster.
		keyString = inSign.name;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
