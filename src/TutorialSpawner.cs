/*
 * Creates mobs from mobPattern as children and tracks their MonsterEvents in a list, created in
 * Start, so the tutorial can query, locate and pause them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TutorialSpawner : MonoBehaviour {
	public GameObject mobPattern;
	List<MonsterEvents> mobs;
	public int depth = 2;
	// Use this for initialization
	void Start () {
		mobs = new List<MonsterEvents>();
	}
	public bool AnyOneAlive(){
		// Destroyed mobs compare equal to null. They are removed in place, and i steps back so the
		// next entry is not skipped.
		for(int i = 0; i < mobs.Count; i ++){
			if(mobs[i] == null){
				mobs.RemoveAt(i);
				i--;
			}
		}
		return mobs.Count > 0;
	}
	public Vector3 GetMobPosition(){
		if(AnyOneAlive()){
			return mobs[0].transform.position;
		}
		return new Vector3(0, 1280);
	}
	public void PauseAll(){
		foreach(MonsterEvents m in mobs){
			if(m != null) m.Pause();
		}
	}
	public void SpawnHeap(){
		StartCoroutine(ISpawn());
	}
	IEnumerator ISpawn(){
		int k  = 0;
		while(k < 4){
			// Integer Random.Range excludes the upper bound, so cases 0 to 3 are equally likely
			// and R comes up half the time.
			switch(Random.Range(0, 4)){
			case 0:
				Spawn("R");
				break;
			case 1:
				Spawn("R");
				break;
			case 2:
				Spawn("G");
				break;
			case 3:
				Spawn("B");
				break;
			}
			// The integer range gives 8 or 9, so each pause is 0.8 or 0.9 seconds, over four mobs.
			yield return new WaitForSeconds(Random.Range(8, 10)/10f);
			k++;
		}
	}
	public void Spawn(string nm){
		GameObject go = Instantiate(mobPattern) as GameObject;
		go.transform.parent = transform;
		go.transform.localScale = Vector2.one;
		go.transform.localPosition = Vector3.zero;
		go.GetComponent<MonsterSpawn>().Mutate(GetSign(nm));
		mobs.Add(go.GetComponent<MonsterEvents>());
	}
	Library.Signature GetSign(string nm){
		Library.Signature sign;
		sign = new Library.Signature ();
		sign.moveType = 0;
		sign.speed = -0.4f;
		sign.maxHealth = 1;
		sign.depth = depth;
		sign.name = nm;
		return sign;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
