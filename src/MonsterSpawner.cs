/*
 * Spawns monsters under this object without end: after timeZero plus up to 0.2 seconds, each one
 * is instantiated at the local origin and mutated with a random signature, then the loop waits
 * 5.5, 6.5 or 7.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class MonsterSpawner : MonoBehaviour {
	public GameObject mobPattern;
	public float timeZero;
	public int depth = 3;
	// Use this for initialization
	void Start () {
		StartCoroutine(ISpawn());
	}
	IEnumerator ISpawn(){
		yield return new WaitForSeconds(timeZero + Random.Range(0,3)/10f);
		while(true){
			GameObject go = Instantiate(mobPattern) as GameObject;
			go.transform.parent = transform;
			// Vector2.one converts to (1,1,0), so the z scale is set to zero.
			go.transform.localScale = Vector2.one;
			go.transform.localPosition = Vector3.zero;
			go.GetComponent<MonsterSpawn>().Mutate(GetSign());
			yield return new WaitForSeconds(5.5f + Random.Range (0,3));
		}
	}
	Library.Signature GetSign(){
		Library.Signature s = new Library.Signature();
				s.moveType = 0;
   	            // Speed is -0.3 or -0.2; when timeZero exceeds 10, another 0 to 0.4 is subtracted,
   	            // giving -0.7 to -0.2.
   	            s.speed = -0.3f + Random.Range(0,2)/10f;
				if(timeZero > 10){
					s.speed -= Random.Range(0,5)/10f;
				}
				s.maxHealth = 1;
				// Both 0 and 1 give R, so R comes up half the time and G and B a quarter each.
				switch(UnityEngine.Random.Range(0,4)){
				case 0:
					s.name = "R";
				break;
				case 1:
					s.name = "R";
				break;
				case 2:
					s.name = "G";
				break;
				case 3:
					s.name = "B";
				break;
				}
				s.depth = depth;
				return s;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
