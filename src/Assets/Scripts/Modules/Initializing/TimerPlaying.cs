/*
 * Shows the time since the level loaded in the top-left corner as minutes:seconds and logs it on
 * quit.
 */
using UnityEngine;

public class TimerPlaying : MonoBehaviour
{
	void Start () 
	{
	}
	
	void OnGUI () 
	{
        GUI.Label(new Rect(10, 10, 70, 20), GetTime());
	}

    void OnApplicationQuit()
    {
        Debug.Log("Timer: " + GetTime());
    }

    string GetTime()
    {
        float timeFloat = Time.timeSinceLevelLoad;
        int min = (int)(timeFloat / 60);
        int sec = (int) timeFloat - 60 * min;
        // Seconds under 10 get a leading zero: 65.4 s gives 1:05.
        if (sec < 10)
        {
            return string.Empty + min + ":0" + sec;
        }
        else
        {
            return string.Empty + min + ":" + sec;
        }
    }
}
