/*
 * Swaps the hare texture: a brief shot frame on each launch event, and on death three frames
 * before time freezes and the win message prefab appears.
 */
using UnityEngine;
using System.Collections;

public class HareAnimate : MonoBehaviour {
	
	public GameObject winMessage;
    public UITexture main;
    public Texture[] die;
    public Texture[] shot;
	// Use this for initialization
	void Start () {
        LaunchScript.onLaunch += ShotAnimate;
	}

    public void ShotAnimate()
    {
        // Skipped once the hare is dying, so StopAllCoroutines here cannot cancel the death
        // sequence.
        if (!DieScript.dieing)
        {
            StopAllCoroutines();
            StartCoroutine(IShot());
        }
    }

    IEnumerator IShot()
    {
        main.mainTexture = shot[1];
        yield return new WaitForSeconds(0.1f);
        main.mainTexture = shot[0];
    }

    public void DieAnimate()
    {
        StartCoroutine(IDie());
    }

    IEnumerator IDie()
    {
        for (int i = 0; i < 3; i++)
        {
            main.mainTexture = die[i];
            yield return new WaitForSeconds(0.1f);
        }
        // DieScript's OnDestroy sets the time scale back to 1.
        Time.timeScale = 0f;
        GameObject.Instantiate(winMessage);
    }
  void OnDestroy()
    {
    
            LaunchScript.onLaunch -= ShotAnimate;
        

    }
	// Update is called once per frame
	void Update () {
		
	}
}
