using UnityEngine;

public class LoadScene : MonoBehaviour {
	public string sceneName;
	// Use this for initialization
	void Start () {
	
	}
	void OnClick(){
		// Resets the level counter before loading, so the scene starts from level 0.
		Serializer.lvlNum = 0;
		Application.LoadLevel(sceneName);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
