/*
 * Entry point for a new monster: Mutate stores the signature and raises Mutate and then StartMove,
 * so the other components set themselves up before the monster begins moving.
 */
using UnityEngine;

public class MonsterSpawn : MonsterEventablePattern {
	public Library.Signature sign;
	public string monsterName = "Baco";
    public void Mutate(Library.Signature inSign){
		sign = inSign;
		monsterName = sign.name;
		agregator.Mutate(sign);
		agregator.StartMove();
	}
	public void ForceMutate(){
	}
	public void AutoMutate(){
	}
	void Test(){
		Library.Signature s = new Library.Signature();
				s.moveType = 0;
				s.speed = -0.2f;
				s.maxHealth = 1;
				// Both 0 and 1 give R, so half the picks are R; depth stays 0.
				switch(UnityEngine.Random.Range(0,4)){
				case 0:
					s.name = "R";
				break;
				case 1:
					s.name = "R";
				break;
				case 2:
					s.name = "G";
				break;
				case 3:
					s.name = "B";
				break;
				}
				Mutate(s);
		agregator.StartMove();
	}
	public override void OnTimerMessage(string message){
	}
	// Use this for initialization
	void Start () {
		base.Start();
		// Snaps the monster onto its parent's origin.
		transform.localPosition = Vector3.zero;
	}
	void OnDestroy(){
		
	}
	// Update is called once per frame
	void Update () {
	    
	}
}
