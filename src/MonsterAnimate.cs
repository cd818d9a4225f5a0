/*
 * Animates a monster: a mutation picks its color's four walk frames and four explosion frames and
 * loops the walk, death plays the explosion once and then destroys the object, and a pause freezes
 * the walk.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MonsterAnimate : MonsterEventablePattern {
	public Sprite[] bangs;
	public Sprite[] moves;
	public Sprite[] bigs;
	public UI2DSprite spr;
	public Sprite[] animMove;
	public Sprite[] animBang;
	bool isDying = false;
	/// <summary>
	/// Subscribes in Awake, so a Mutate raised right after Instantiate, before Start, already
	/// reaches this component.
	/// </summary>
	void Awake(){
		Start();
	}
	public override void OnMutate(Library.Signature sign){
		int start = 0;
		animMove = new Sprite[4];
		animBang = new Sprite[4];
		// Frame offsets are R 0, G 4 and B 8, so moves and bangs need at least 12 entries; any
		// other name uses offset 0.
		switch(sign.name){
		case "R":
			start = 0;
		break;
		case "G":
			start = 4;
		break;
		case "B":
			start = 8;
		break;
		}
		for(int i = 0; i < 4; ++i){
			animMove[i] = moves[i+start];
			animBang[i] = bangs[i+start];
		}
		spr.depth = sign.depth;
	    StartCoroutine(IMove());
	}
	public override void OnDie(){
		isDying = true;
		StopAllCoroutines();
		StartCoroutine(IDie());
	}
	public override void OnPause(){
		// Once dying, the explosion coroutine keeps running through a pause.
		if(!isDying){
			StopAllCoroutines();
		}
	}
	IEnumerator IMove(){
		yield return 0;
		int count = 0;
		while(true){
			// Count goes 1, 2, 3, 0, so the walk cycle starts on its second frame.
			count = ++count % 4;
			spr.sprite2D = animMove[count];
			yield return new WaitForSeconds(0.1f);
		}
	}
	IEnumerator IDie(){
		for(int i = 0; i < 4; ++i){
			spr.sprite2D = animBang[i];
			yield return new WaitForSeconds(.1f);
		}
		yield return 0;
		Destroy(gameObject);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
