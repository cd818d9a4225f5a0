/*
 * Base for monster components: Start hooks every virtual handler to the object's MonsterEvents,
 * subclasses override the ones they need, and the base OnDie unhooks them all. Subclasses that
 * must hear a Mutate raised right after Instantiate call Start from Awake.
 */
using UnityEngine;

public class MonsterEventablePattern : MonoBehaviour {
	private MonsterEvents _agr;
	/// <summary>
	/// Looked up once and then cached; the setter discards any value, so assigning this property
	/// has no effect.
	/// </summary>
	public MonsterEvents agregator {
		get {
			if(_agr == null){
				_agr = GetComponent <MonsterEvents> ();
			}
			return _agr;
		}
		set {
		}
	}

	void Initiate () {
		agregator = GetComponent<MonsterEvents>();
	}
	
	// Use this for initialization
	protected void Start () {
		agregator = GetComponent<MonsterEvents>();
		agregator.onTest += OnTest;
		agregator.onMutation += OnMutate;
		agregator.onStartMove += OnStartMove;
		agregator.onStartTimer += OnStartTimer;
		agregator.onDie += OnDie;
		agregator.onMessage += OnTimerMessage;
		agregator.onSpawn += OnSpawn;
		agregator.onPause += OnPause;
	}
	
	public virtual void OnTest(){
	}
	
	public virtual void OnPause(){}
	
	public virtual void OnMutate(Library.Signature sign){
	}
	
	public virtual void OnSpawn(){}
	
	public virtual void OnStartTimer(float inTime, string inMes){
	}
	
	public virtual void OnStartMove(){
	}
	
	/// <summary>
	/// Removing handlers during a raise does not change the raise already under way; an override
	/// gets this unhooking only by calling base.OnDie.
	/// </summary>
	public virtual void OnDie(){
		agregator.onTest -= OnTest;
		agregator.onMutation -= OnMutate;
		agregator.onStartMove -= OnStartMove;
		agregator.onStartTimer -= OnStartTimer;
		agregator.onDie -= OnDie;
		agregator.onMessage -= OnTimerMessage;
		agregator.onSpawn -= OnSpawn;
		agregator.onPause -= OnPause;
	}
	
	public virtual void OnTimerMessage(string message){
	}
	void Update () {
	
	}

}
