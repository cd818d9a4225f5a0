using UnityEngine;

public class ColorChanger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	public void ChangeColor(){
		// The parent slider's value, from 0 to 1, becomes the texture's alpha.
		float alpha = transform.parent.GetComponent<UISlider>().value;
		GetComponent<UITexture>().color = new Color(1,1,1,alpha);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
