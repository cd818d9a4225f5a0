/*
 * Starts the death animation on the first Enemy-tagged trigger contact, using a static flag that
 * other scripts read.
 */
using UnityEngine;

public class DieScript : MonoBehaviour {
    public GameObject winMessage; 
    public static bool dieing;
    void Start()
    {
        dieing = false;
    }

	void OnTriggerEnter2D(Collider2D coll) {
        Debug.Log(coll.tag);
        if (coll.tag == "Enemy")
		if (!dieing) 
		{
			// Set first so later contacts are skipped.
			dieing = true;
            GetComponent<HareAnimate>().DieAnimate();
		}
	}

    void OnDestroy()
    {
		Time.timeScale = 1f;
    }

	// Update is called once per frame
	void Update () {
	
	}
}
