/*
 * Runs an intermediate loading screen. Setting Level stores the target scene, clears the pause and
 * opens the scene named Loading. There, Update waits a few seconds, starts an asynchronous load of
 * the target and cycles the dots. The first load of the process shows backgrounds 0 and 1 and
 * waits 3 seconds. Later loads show backgrounds 2 and 3, clear the version text and wait 2
 * seconds. Timing uses TimePause.deltaTime, so it runs even while time is paused.
 */
using UnityEngine;

/// <summary>
/// Загрузка сцены с заранее указанной картинкой
/// </summary>
public class Loading : MonoBehaviour 
{
    private static string levelName = string.Empty;
    public Renderer[] dots;
    public Renderer[] fones;
    public TextMesh ver;
    private static bool firstLoading = true;
    private float timer;
    private int countDot;
    private bool load;
    private float timerToLoading = 2f;

    /// <summary>
    /// An empty name reads as Menu, so the default target is the menu scene.
    /// </summary>
    public static string Level {get {if (levelName == string.Empty) {levelName = "Menu";} return levelName;} set {TimePause.Pause = false; levelName = value; Application.LoadLevel("Loading");}}

	void Start () 
	{
        for (int i = 0; i < 4; i++)
        {
            fones[i].enabled = false;
        }
        if (firstLoading)
        {
            for (int i = 0; i < 2; i++)
            {
                fones[i].enabled = true;
            }
            timerToLoading = 3;
            firstLoading = false;
        }
        else
        {
            ver.text = string.Empty;
            for (int i = 2; i < 4; i++)
            {
                fones[i].enabled = true;
            }
        }
	}
	
	//цикл
	void Update () 
	{
        //загрузка уровня
        if (!load)
        {
            timerToLoading = timerToLoading - TimePause.deltaTime;
            if (timerToLoading <= 0)
            {
                if (Level != string.Empty)
                {
                    Application.LoadLevelAsync(Level);
                }
                load = true;
            }
        }
        //смена точек на плане анимации
        timer += TimePause.deltaTime;
        if (timer >= 0.2f)
        {
            timer = 0;
            countDot++;
            // Dot i is lit when i < countDot, so 0 to 3 dots light up in turn and the cycle
            // repeats every 0.8 seconds.
            if (countDot > 3)
            {
                countDot = 0;
            }
            for (int i = 0; i < dots.Length; i++)
            {
                dots[i].enabled = (i < countDot) ? true : false;
            }
        }
	}
}
