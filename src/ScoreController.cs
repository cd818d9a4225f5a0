using UnityEngine;

/// <summary>
/// Each threshold reached doubles the next one and grants one rainbow click. Adding 12 from 0 with
/// threshold 5 passes 5 and 10, giving two clicks and the label 12/20. sScore copies score only
/// when Add runs.
/// </summary>
public class ScoreController : MonoBehaviour
{
    //Ссылка на кнопку радуги
    public RainbowButton butt;

    //Переменнная очков
    public int score = 0;

    //Переменная количества очков, необходимых для добавления попадания радуги
    public int toRainbow = 5;

    //Текст лейбла
    public UILabel lab; 

    /// <summary>
    /// Счет для статического класса
    /// </summary>
    public static int sScore;

    //Добавляет очки и пересчитывает число, необходимое для радуги
    public void Add(int count)
    {
        //увеличиваем количество очков на переданную переменную
        score += count;

        //измение лейбла счета
        lab.text = score.ToString() + "/" + toRainbow.ToString();
       
        //Если очков становится больше того, что нужно для выстрела радуги
        while (score >= toRainbow) //не if, потому что очки можно добавлять очень быстро
        {
            //пересчитываем необходиМое для радуги количество очков
            toRainbow *= 2;
            //Добавляем попадание
            butt.AddClick();
            //изменяем лейбл счета
            lab.text = score.ToString() + "/" + toRainbow.ToString();
        }
        //запас очков для статического класса
        sScore = score; 
    }


    void Start()
    {
      
    }
	
	void Update()
	{

        
	}
}
