/*
 * On StartTimer, waits the given seconds and then raises Message with the text, so OnTimerMessage
 * handlers receive it; it subscribes in Awake.
 */
using UnityEngine;
using System.Collections;

public class MonsterTimer : MonsterEventablePattern {
	IEnumerator ITimer(float inTime, string s){
		yield return new WaitForSeconds(inTime);
		agregator.Message(s);
	}
	public override void OnStartTimer(float inTime, string inMes){
		StartCoroutine(ITimer(inTime, inMes));
	}
	void Awake(){
		base.Start();
	}
	void Start () {
		
	}
	void OnDestroy(){
		
	}
}
