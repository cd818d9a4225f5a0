/*
 * Drives a monster along x: a mutation stores the speed, starting the move sets the velocity to
 * that speed, and death or a pause stops it.
 */
using UnityEngine;
using System.Collections;

public class MonsterMove : MonsterEventablePattern {
	public int moveType;
	public float speed;
	public bool isGround;
	public Rigidbody2D self;
	public override void OnMutate (Library.Signature sign){
		speed = sign.speed;
		moveType = sign.moveType;
	}
	public override void OnDie(){
		self.velocity = Vector2.zero;
	}
	public override void OnStartMove(){
		// Negative speeds, such as the ones the spawner produces, move the monster left.
		self.velocity = new Vector2(speed,0);
	}
	IEnumerator IGround2(){
		yield return new WaitForSeconds(8);
		while(true){
			// Range takes integers here, so direction flips come every 3 to 15 whole seconds,
			// after an 8 second delay.
			yield return new WaitForSeconds(Random.Range(3,16));
			self.velocity = new Vector2(-self.velocity.x,0);
		}
	}
	IEnumerator IAir2(){
		yield return 0;
	}
	public override void OnPause(){
		StopAllCoroutines();
		self.velocity = Vector2.zero;
	}
	public override void OnTimerMessage(string message){
	}
	// Use this for initialization
	void Awake () {
		base.Start();
	}
	void Start () {
	}
	void OnDestroy(){
		
	}
	// Update is called once per frame
	void Update () {
	
	}
}
