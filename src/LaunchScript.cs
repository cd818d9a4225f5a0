/*
 * Fires a missile toward the mouse when the static launch event is raised, and tracks the selected
 * color button. Launch also drives the hare's shot frame, and both handlers do nothing once the
 * hare is dying. RainbowButton gates a rainbow prefab behind a click counter and a fade-in
 * lockout.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class LaunchScript : MonoBehaviour
{
    //Делегат вызова для метода, вызываемого при вызове события
    public delegate void SimpleEvent();

    //Событие выстрела
    public static event SimpleEvent onLaunch;

    //Текущий ключ выстрела
    public static string key;	
    
    //Координаты мыши на мировых осях
    public Vector3 mCoords;

    //Камера, из которой берется Ray по клику мыши
    public Camera cam;

    //Префаб ракеты, которую нужно запулить
    public GameObject missle;

    //Кнопки-ключи
    public SetColor[] buttons;

    //Спрайт пушки
    public UISprite canonSprite; 

    /// <summary>
    /// Highlights the button whose key matches and dims the rest; the cannon sprite changes only
    /// for R, G or B.
    /// </summary>
    public void Select(string inKey)
    {

        for (int i = 0; i < buttons.Length; i++)
        {
            if (buttons[i].key == inKey)
            { 
                buttons[i].Select(); 
            }
            else
            { 
                buttons[i].DeSelect();
            }
            
        }
        switch (inKey)
        { 
            case "R":
                canonSprite.spriteName = "red_cannon1";
                break;
            case "G":
                canonSprite.spriteName = "green_cannon1";
                break;
            case "B":
                canonSprite.spriteName = "blue_cannon1";
                break;
        
        }
    }

    void Start()
    {
        // Removed in OnDestroy so a destroyed launcher's handler does not stay on the static
        // event.
        onLaunch += InitMissle;
        PlayerScript.player.vMusic.Stop();
        if (!PlayerScript.player.music.isPlaying)
            PlayerScript.player.music.Play();
    }
    void OnDestroy()
    {
        onLaunch -= InitMissle;
    }
	public static void Launch()
    {
        if (!DieScript.dieing)
            onLaunch();
    }
	
	
    //Запуск ракеты в точку клика, если она не левее пушки
    void InitMissle()
    {
        if (!DieScript.dieing)
        {
            mCoords = Input.mousePosition;
            mCoords = cam.ScreenToWorldPoint(mCoords);
            // Clicks left of the cannon are ignored, with no sound and no missile.
            if (mCoords.x >= transform.position.x)
            {
                PlayerScript.player.Play(3);
                GameObject tMiss = Instantiate(missle, transform.position, 
                    transform.rotation) as GameObject;
                // Parented to the launcher at its local origin, so it starts at the cannon.
                tMiss.transform.parent = transform;
                tMiss.transform.localPosition = Vector2.zero;
                // Uses whatever the static key holds at launch time.
                Library.MissleSignature sig = new Library.MissleSignature(key, 2f, mCoords, 1, 1f);
                tMiss.GetComponent<MissleSpawn>().Init(sig);
            }
        }
    }

    void Update()
    {

    }
}

/// <summary>
/// Counts available rainbow shots; ScoreController adds one each time the score reaches its
/// doubling threshold.
/// </summary>
public class RainbowButton : MonoBehaviour
{
    
    public bool isActive;
    public int clickCount = 1;

    public UILabel lab;
    public GameObject rainbowPref;
    public Transform locker;
    public void AddClick()
    {
        clickCount++;
        lab.text = clickCount.ToString();
    }

    /// <summary>
    /// Returns false without change at zero, so the count never goes negative.
    /// </summary>
    public bool DecClick() 
    {
        if (clickCount >= 1)
        {
            clickCount--;
            lab.text = clickCount.ToString();
            return true;
        }
        else
        {
            return false;
        }
    }
    IEnumerator IWait()
    {
        isActive = false;
        locker.transform.localPosition = Vector2.zero;
        // Brightness rises 0.001 per physics step from 0.5 until it passes 1, about 500 steps,
        // which is roughly ten seconds at a 0.02 s fixed step.
        float brightness = 0.5f;

        do
        {
            GetComponent<UITexture>().color = new Color(brightness, brightness, brightness);
            yield return new WaitForFixedUpdate();
            brightness += 0.001f;
        } while (brightness <= 1);

        isActive = true;
        locker.transform.localPosition = new Vector3(0, 1000);
    }
    void Start()
    { 
        // The field starts at 1, so the counter begins at 2 before the initial lockout runs.
        AddClick();
        StartCoroutine(IWait());
    }
    void OnClick()
    {
        if (isActive)
        {
            if (DecClick())
            {
                GameObject.Instantiate(rainbowPref);
                StartCoroutine(IWait());
            }
        }
    }
    
    void Update()
    {
       
    }
}
