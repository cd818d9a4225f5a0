/*
 * Holds the per-mob texture sets and a main texture array, set in the Inspector.
 */
using UnityEngine;

public class MonsterAtlas : MonoBehaviour {
	public Library.OneMobImage[] image;
	public Texture[] mainAtlas;
	void Awake () {
		
	}
	
	public void Process(){
	}
}
