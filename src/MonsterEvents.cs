/*
 * Per-monster event hub: each method raises one event to the components hooked in by
 * MonsterEventablePattern. Most raises are wrapped so that an exception, including one from
 * raising an event with no subscribers, is logged instead of thrown; Pause and Die are not
 * wrapped.
 */
using UnityEngine;
using System;
public class MonsterEvents : MonoBehaviour {
	public delegate void SimpleEvent();
	public delegate void MutationEvent(Library.Signature sign);
	public delegate void EventWithMessage(string message);
	public delegate void TimerDelegate(float inTime, string inMes);
	
	public event SimpleEvent onSpawn;
	public event SimpleEvent onStartMove;
	public event SimpleEvent onDie;
	public event SimpleEvent onTest;
	/// <summary>
	/// Starts with an empty handler, so Pause works even when nothing has subscribed.
	/// </summary>
	public event SimpleEvent onPause = delegate{};
	public event MutationEvent onMutation;
	public event EventWithMessage onMessage;
	public event TimerDelegate onStartTimer;
	
	public void StartTimer(float inTime, string inMes){
		try{
			// An exception in one handler skips the handlers after it in the list.
			onStartTimer(inTime, inMes);
		}
		catch (Exception E){
			Debug.Log("Exception!");
		}
	}
	
	public void Pause(){
		onPause();
	}
	
	public void Message(string s){
		try{
			onMessage(s);
		}
		catch (Exception E){
			Debug.Log("Exception!");
		}
	}
	
	public void Mutate(Library.Signature sign){
		try{
			onMutation(sign);
		}
		catch (Exception E){
			Debug.Log("Exception!");
		}
	}
	
	public void Spawn(){
		try{
			onSpawn();
		}
		catch (Exception E){
			Debug.Log("Exception!");
		}
	}
	
	public void StartMove(){
		try{
			onStartMove();
		}
		catch (Exception E){
			Debug.Log("Exception!");
		}
	}
	
	
	public void Die(){
		onDie();
	}
	void OnDestroy(){
	}
}
