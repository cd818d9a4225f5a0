using UnityEngine;
using System.Collections;

/// <summary>
/// Sums points from hits less than a second apart. It flushes the total to the score board after a
/// second without a hit, or on a miss. Each hit stops the pending hide and starts a new one-second
/// wait.
/// </summary>
public class ComboController : MonoBehaviour
{
    //Делегат вызова для метода, вызываемого при промахе
    public delegate void SimpleDelegate();

    //Делегат вызова для метода, вызываемого при попадании
    public delegate void CountableDelegate(int count);

    //Событие попадания
    public static event CountableDelegate onGot;

    //Событие промаха
    public static event SimpleDelegate onMiss;

    //Ссылка на texture scale
    public UITexture tex;

    //Ссылка на лейбл со счетом
    public UILabel lab;

    //Точка, в которой скрывается сервис
    public Transform hider;

    //Переменная, показывающая включен ли сервис
    public bool isAnimating;

    //Ссылка на табло счета
    public ScoreController scrCon;

    //Изначальная позиция сервиса
    Vector3 defPos;

    //Таймер для перемены вращений картинки
    float timer;

    //Общее суммарное количество очков, полученных за одно нажатие
    public int addCount;

    //Максимальное время перемены вращения
    public float maxTimer = 0.3f;

    //Кнопка для проверки события
    void OnGUI()
    {
        if (GUI.Button(new Rect(-10, -10, 1, 1), "sdcsdf"))
        {
        }
    }

    //Привязка метода к событию
    void OnMiss()
    {
        Hide(); //скрытие сервиса
    }

    //Привязка метода к событию
    void OnGot(int inCount)
    {
        //если он не включен, то включаем его
        if (!isAnimating)
        {
            Show(); //включение сервиса
        }

        //отменяем все задержки скрытия, если таковые есть
        StopAllCoroutines();
        //добавляем очки к сумме очков за одно нажатие
        addCount += inCount;
        //изменяем лейбл
        lab.text = "+" + addCount.ToString();
        //ставим задержку на скрытие
        StartCoroutine(IStop());
    }

    //Корутина для задержки скрытия
    IEnumerator IStop()
    {
        //ставим задержку
        yield return new WaitForSeconds(1f);
        //скрываем сервис
        Hide();
    }

    //Статическая функция для вызова события Miss
    public static void Miss()
    {
        // Throws NullReferenceException while nothing is subscribed, so a ComboController must
        // have started first. Got has the same requirement.
        onMiss();
    }
    //Статическая функция для вызова события Got
    public static void Got(int inCount)
    {
        onGot(inCount);
    }
    //Включение сервиса
    public void Show()
    {
        transform.position = defPos; //перемещение сервиса
        isAnimating = true; //сервис включен
    }

    //Выключение сервиса
    public void Hide()
    {
        // Must run before addCount is reset. A Hide with nothing pending adds 0 but still rewrites
        // the score label.
        scrCon.Add(addCount); //Добавление очков на табло счета
        addCount = 0; //сброс очков
        transform.position = hider.position; //перемещение сервиса
        isAnimating = false; //сервис выключен
    }


    //Просчет масштаба картинки в зависимости от номера
    static Vector3 GetScale(int num)
    {
        switch (num)
        {
            case 0:
                return new Vector3(1, 1);
            case 1:
                return new Vector3(-1, 1);
            case 2:
                return new Vector3(-1, -1);
            case 3:
                return new Vector3(1, -1);
            default: 
                return new Vector3(1, 1);
        }
    }


    void Start()
    {
     
        // The events are static, so OnDestroy must unsubscribe or they keep calling a destroyed
        // instance.
        onGot += OnGot; //Привязка OnGot к событию
        onMiss += OnMiss; //Привязка OnMiss к событию
        // Recorded before Hide moves the object to the hider point.
        defPos = transform.position; //Запись позиции сервиса

        Hide(); //Скрытие сервиса
    }


    void OnDestroy()
    {
       

            onGot -= OnGot; //Отвязка OnGot от события
            onMiss -= OnMiss; //Отвязка OnMiss от события
        
    }


    void FixedUpdate()
    {
        if ( isAnimating ) //Если сервис включен
        {
            // Inside FixedUpdate this reads the fixed timestep, so flips come up to one step after
            // maxTimer.
            timer += Time.deltaTime; //Добавление к таймеру времени, прошедшего с последнего Update
            if (timer > maxTimer)  //если таймер больше максимального времени
            {
                // The integer overload excludes 4, so 0 to 3. The same orientation can repeat.
                tex.transform.localScale = GetScale(Random.Range(0,4)); //перемена масштаба картинки
                timer = 0f; //сброс таймера
            }
        }
    }
}
