/*
 * Blinks an icon by toggling its renderer every 0.8 seconds of scaled time while play is set.
 * Setting Play resets the timer, and turning it off also hides the icon. Start passes the
 * inspector value through Play so that this rule holds from the first frame.
 */
using UnityEngine;

/// <summary>
/// Мерцание для иконок в окнах +-++
/// </summary>

public class IcoPingPong : MonoBehaviour
{
    public Renderer ico;                            //иконка
    public bool play;                               //работать
    private float timerIco;

    //включение-выключение скрипта
    public bool Play
    {
        get
        {
            return play;
        }
        set
        {
            if (!value)
            {
                ico.enabled = false;
            }
            timerIco = 0;
            play = value;
        }
    }

    void Start()
    {
        Play = play;
    }

    //цикл
    void Update()
    {
        if (play)
        {
            timerIco += Time.deltaTime;
            if (timerIco >= 0.8f)
            {
                timerIco = 0;
                ico.enabled = !ico.enabled;
            }
        }
    }
}
