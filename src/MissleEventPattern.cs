/*
 * Base for missile components: in Awake each one finds the object's MissleEventAgregator and hooks
 * its virtual OnSpawn and OnStop, which subclasses override.
 */
using UnityEngine;

public class MissleEventPattern : MonoBehaviour {
	private MissleEventAgregator _agr;
	
	/// <summary>
	/// Looked up once and then cached; the setter discards any value.
	/// </summary>
	protected MissleEventAgregator agregator {
		get {
			if(_agr == null){
				_agr = GetComponent <MissleEventAgregator> ();
			}
			return _agr;
		}
		set {
		}
	}
	
	protected void Init(){
		agregator.onSpawn += OnSpawn;
		agregator.onStop += OnStop;
	}
	void Awake () {
		Init();
	}
	protected virtual void OnSpawn(Library.MissleSignature inSign){
	}
	protected virtual void OnStop(){
	}

	// Update is called once per frame
	void Update () {
	
	}
}
