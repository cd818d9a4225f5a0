/*
 * Per-missile relay: Spawn and Stop raise events that the MissleEventPattern components on the
 * same object subscribe to in Awake.
 */
using UnityEngine;

public class MissleEventAgregator : MonoBehaviour {
	public delegate void SimpleEvent();
	public delegate void SpawnEvent(Library.MissleSignature inSign);
	public event SpawnEvent onSpawn;
	public event SimpleEvent onStop;
	
	public void Spawn(Library.MissleSignature inSign){
			onSpawn(inSign);
	}
	public void Stop(){
		onStop();
	}
	void Start(){

	}
	void Update () {
	
	}
}
