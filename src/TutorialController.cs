/*
 * Runs a scripted tutorial as one coroutine: it spawns a mob, pauses it, shows an overlay and
 * points the cursor at a button until PressButton sets a flag, then waits for the mob to die.
 * After two rounds it spawns random heaps on every spawner and loads GameScene once all mobs are
 * gone.
 */
using UnityEngine;
using System.Collections;

public class TutorialController : MonoBehaviour {
	public Transform hideScreen;
	public UIWidget[] button;
	public Transform cursor;
	public TutorialSpawner[] spawner;
	public bool[] buttonPressed;
	public void PressButton(int number){
		buttonPressed[number] = true;
	}
	// Use this for initialization
	void Start () {
		cursor.position = new Vector3(0, 1280);
		// Offsets the cursor's child widget by half its size. For example, a 64x48 widget goes to
		// (-32, -24).
		cursor.GetComponentInChildren<UIWidget>().transform.localPosition = new Vector3( - cursor.GetComponentInChildren<UIWidget>().width / 2, - cursor.GetComponentInChildren<UIWidget>().height / 2);
		HideHideScreen();
		buttonPressed = new bool[8];
		for(int i = 0; i < buttonPressed.Length; i ++) {
			buttonPressed[i] = false;
		}
		StartCoroutine(IScriptScene());
	}
	IEnumerator IScriptScene(){
		yield return new WaitForSeconds(0.4f);
		spawner[0].Spawn("G");
		yield return new WaitForSeconds(3);
		spawner[0].PauseAll();
		ShowHideScreen();
		// Setting the depth one above the overlay draws this button over it. The depth is reset
		// from button[0] after the press.
		button[2].depth = hideScreen.GetComponent<UIWidget>().depth + 1;
		cursor.position = button[2].transform.position;
		int cur = 0;
		// Polls every fixed update until PressButton(0) is called.
		while(!buttonPressed[cur]){
			yield return new WaitForFixedUpdate();
		}
		button[2].depth = button[0].depth;
		HideHideScreen();
		// Set once to where the first live mob is now, and not updated as it moves.
		cursor.position = spawner[0].GetMobPosition();
		while(spawner[0].AnyOneAlive()){
			yield return new WaitForFixedUpdate();
		}
		// (0, 1280) is the same point GetMobPosition returns when no mob is alive.
		cursor.position = new Vector3(0, 1280);
		spawner[0].Spawn("R");
		yield return new WaitForSeconds(3);
		spawner[0].PauseAll();
		ShowHideScreen();
		button[0].depth = hideScreen.GetComponent<UIWidget>().depth + 1;
		cursor.position = button[0].transform.position;
		cur = 1;
		while(!buttonPressed[cur]){
			yield return new WaitForFixedUpdate();
		}
		button[0].depth = button[2].depth;
		HideHideScreen();
		cursor.position = spawner[0].GetMobPosition();
		while(spawner[0].AnyOneAlive()){
			yield return new WaitForFixedUpdate();
		}
		cursor.position = new Vector3(0, 1280);
		foreach(TutorialSpawner spwn in spawner){
			spwn.SpawnHeap();
		}
		yield return new WaitForSeconds(6);
		ShowHideScreen();
		buttonPressed[3] = false;
		// Adds 16 to each widget's depth under button[3], lifting it over the overlay.
		foreach(UIWidget wid in button[3].GetComponentsInChildren<UIWidget>()){
			wid.depth += 16;
		}
		foreach(TutorialSpawner spwn in spawner){
			spwn.PauseAll();
		}
		cursor.position = button[3].transform.position;
		bool anyAlive = false;
		foreach(TutorialSpawner spwn in spawner){
			anyAlive |= spwn.AnyOneAlive();
		}
		Debug.Log(anyAlive);
		// anyAlive stays true while any spawner has live mobs, so the loop ends when all are empty.
		while(anyAlive) {
			anyAlive = false;
			// The yield is inside the loop, so one pass takes as many fixed updates as there are
			// spawners.
			foreach(TutorialSpawner spwn in spawner){
				anyAlive |= spwn.AnyOneAlive();
				yield return new WaitForFixedUpdate();
			}
		}
		cursor.position = new Vector3(0, 1280);
		HideHideScreen();
		Debug.Log("fin");
		Application.LoadLevel("GameScene");
	}
	// Update is called once per frame
	void Update () {

	}
	void ShowHideScreen(){
		hideScreen.localPosition = Vector3.zero;
	}
	void HideHideScreen(){
		hideScreen.localPosition = Vector3.up * 720;
	}
}
