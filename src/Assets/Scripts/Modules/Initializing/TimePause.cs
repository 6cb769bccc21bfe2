/*
 * Provides a frame delta that keeps running during a pause. Pause sets Time.timeScale to 0 or 1.
 * While paused, deltaTime returns the real-time gap measured in this component's Update instead of
 * Time.deltaTime. Awake clears the pause whenever an instance loads.
 */
using UnityEngine;

/// <summary>
/// Время обратного отсчета при паузе
/// </summary>

public class TimePause : MonoBehaviour 
{
    private static bool pause;
    private static float _deltaTime;
    private float ltime = 0f;
    private float dtime = 0f;

    public static float deltaTime { get { if (pause) { return _deltaTime; } else return Time.deltaTime; } }

    //включение/выключение паузы
    public static bool Pause 
    { 
        get 
        {
            return pause;
        }
        set
        {
            if (value)
            {
                Time.timeScale = 0;
            }
            else
            {
                Time.timeScale = 1;
            }
            pause = value;
        }
    }

    void Awake()
    {
        _deltaTime = 0;
        Pause = false;
        useGUILayout = false;
    }

    void Update()
    {
        // realtimeSinceStartup ignores timeScale. On the first frame ltime is 0, so the first
        // delta equals the whole time since startup.
        dtime = Time.realtimeSinceStartup - ltime;
        ltime = Time.realtimeSinceStartup;
        _deltaTime = dtime;
    }
}
