/*
 * Init stores the signature, broadcasts it to the missile's other components and then resets the
 * scale; Update forces the widget to 100 by 100 every frame.
 */
using UnityEngine;

public class MissleSpawn : MissleEventPattern {
	private Library.MissleSignature sign;
	public UIWidget self;
	public string key;
	
	public void Init(Library.MissleSignature inSign){
		sign = inSign;
		agregator.Spawn(sign);
		transform.localScale = new Vector3(1,1,1);
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		self.width = 100;
		self.height = 100;
	}
}
