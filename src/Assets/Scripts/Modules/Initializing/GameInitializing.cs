/*
 * On the first Awake of the process, checks the saved resolution with Display and falls back to
 * 800 by 600 if that size is not accepted. It then applies the resolution with the saved
 * fullscreen flag. The static isOneLoad flag survives scene loads, so this setup runs only once.
 * Every Awake still calls Display.DoReplaceResalution, and each frame calls
 * Display.UpdateReplaceResolution.
 */
using UnityEngine;

/// <summary>
/// Игровая инитиализация. Установка разрешения максимального, старт игры
/// </summary>
public class GameInitializing : MonoBehaviour 
{
    private static bool isOneLoad = false;
    public static bool firstQuit = false;

	void Awake()
	{
        if (!isOneLoad)
        {
            isOneLoad = true;
            if (!Display.ResolutionIs(Profile.GetInt(Profile.Keys.ResolutionWidth),Profile.GetInt(Profile.Keys.ResolutionHeight)))
            {
                Profile.SetInt(Profile.Keys.ResolutionWidth, 800);
                Profile.SetInt(Profile.Keys.ResolutionHeight, 600);
            }
            Display.SetResolution(Profile.GetInt(Profile.Keys.ResolutionWidth), Profile.GetInt(Profile.Keys.ResolutionHeight), Profile.GetBool(Profile.Keys.FullScreen));
        }
        Display.DoReplaceResalution();
    }

    void Update()
    {
        Display.UpdateReplaceResolution();
    }

    void OnApplicationQuit()
    {
        if (!firstQuit)
        {
            firstQuit = true;
            if (Scenes.DEMO_MODE)
            {
            }
        }
    }
}
