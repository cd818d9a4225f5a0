/*
 * Plays a rising rainbow: sound 4, then five frames spaced pause seconds apart, growing the
 * collider over the first three, and finally destroys itself; frames needs at least five entries.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RainbowAnimate : MonoBehaviour {
	public Sprite[] frames;
	public UI2DSprite spr;
	public float pause  = 0.3f;
	public BoxCollider2D box;
	
	// Use this for initialization
	void Start () {
		StartCoroutine(IRise());
	}
	public void SetBox(float lx, float ly, float cy){
		box.size = new Vector2(lx,ly);
		box.offset = new Vector2(0, cy);
	}
	IEnumerator IRise () {
		PlayerScript.player.Play(4);
		int num = 0;
		yield return new WaitForSeconds(pause);
		spr.sprite2D = frames[num];
		num++;
		// Each box keeps its bottom edge near -283.37, e.g. -242.2521 - 82.23/2 and -54.45135 -
		// 457.8321/2, so the area grows upward only.
		SetBox(1280,82.23f,-242.2521f);
		yield return new WaitForSeconds(pause);
		spr.sprite2D = frames[num];
		num++;
		SetBox(1280,248.9173f,-158.9086f);
		yield return new WaitForSeconds(pause);
		spr.sprite2D = frames[num];
		num++;
		SetBox(1280,457.8321f,-54.45135f);
		yield return new WaitForSeconds(pause);
		spr.sprite2D = frames[num];
		num++;
		yield return new WaitForSeconds(pause);
		spr.sprite2D = frames[num];
		num++;
		yield return new WaitForSeconds(pause);
		Destroy(this.gameObject);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
