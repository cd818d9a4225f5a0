using UnityEngine;

public class MissleCollider : MissleEventPattern {
	public float damage;
	// Use this for initialization
	void Start () {
	
	}
	protected override void OnSpawn(Library.MissleSignature inSign){
		damage = inSign.damage;
	}
	/// <summary>
	/// Hitting an enemy stops the missile before it is destroyed, whatever its colour.
	/// </summary>
	void OnTriggerEnter2D(Collider2D coll){
		if(coll.tag == "Enemy"){
			agregator.Stop();
			Destroy(this.gameObject);
		}
		// Reaching the barrier counts as a miss and breaks the combo.
		if(coll.tag == "MissleBarrier"){
			ComboController.Miss();
			Destroy(this.gameObject);
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
