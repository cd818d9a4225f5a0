/*
 * Launches the missile straight at its target on spawn and halts it on stop.
 */
using UnityEngine;

public class MissleMove : MissleEventPattern {
	public float speed;
	public bool shallMove;
	public Vector3 goal;
	
	public Rigidbody2D rig;
	
	protected override void OnStop(){
		shallMove = false;
		rig.velocity = Vector2.zero;
	}
	protected override void OnSpawn(Library.MissleSignature inSign){
		speed = inSign.speed;
		goal = inSign.finishCoords;
		shallMove = true;
		Vector2 v = Vector2.zero;
		// Only x and y count; e.g. from (0,0) to (3,4) at speed 2, the direction (0.6,0.8) gives a
		// velocity of (1.2,1.6).
		v.x = -transform.position.x + goal.x;
		v.y = -transform.position.y + goal.y;
		v = v.normalized;
		v *= speed;
		rig.velocity = v;
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
