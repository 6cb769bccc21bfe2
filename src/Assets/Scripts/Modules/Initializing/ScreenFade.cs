/*
 * Drives a full-screen black overlay by fading its material tint alpha, and uses the end of a fade
 * to change scene or quit. Static calls reach the instance stored in Awake. Fade starts a pass
 * from 0 toward 1 or from 1 toward 0. SwitchScene and QuitGame start a fade to black and set flags
 * that Update acts on once alpha reaches 1. switchingScene stays set afterwards, so only the first
 * switch or quit per instance takes effect.
 */
using UnityEngine;

public class ScreenFade : MonoBehaviour
{
    #region privates

    private const string NAME_COLOR = "_TintColor";
    private const float ALPHA_SPEED = 1.5f;
    private static ScreenFade _this;
    private bool playAlpha;
    private bool fade;
    private float alpha;
    private bool switchScene;
    private bool quitGame;
    private string switchSceneName;
    private bool switchSceneInLoading;
    private Renderer _renderer;
    private Material _renMat;

    #endregion

    public bool startFade;
    public bool startOnlyBlack;
    private float speed;

    #region static

    //уже идет скрытие или вызов окна
    public static bool Playing { get { return _this.playAlpha; } }

    public static bool Fade
    {
        set
        {
            // Fade resets speed to 1.5, so a caller wanting another speed must set it after
            // calling Fade.
            _this.speed = ALPHA_SPEED;
            _this.fade = value;
            _this.playAlpha = true;
            if (value)
            {
                _this.alpha = 0;
            }
            else
            {
                _this.alpha = 1;
            }
        }
    }

    //смена сцены с затемнением экрана, без сцены Loading
    public static void SwitchScene(string scene)
    {
        SwitchScene(scene, false);
    }

    //смена сцены с затемнением экрана, альфа-спид 1.5f
    private bool switchingScene;
    public static void SwitchScene(string scene, bool loading)
    {
        SwitchScene(scene, loading, ALPHA_SPEED);
    }

    //смена сцены с затемнением экрана
    public static void SwitchScene(string scene, bool loading, float alphaSpeed)
    {
        if (!_this.switchingScene)
        {
            // Fade must come first because it resets speed; alphaSpeed then overrides it.
            Fade = true;
            _this.switchingScene = true;
            _this.speed = alphaSpeed;
            _this.switchScene = true;
            _this.switchSceneName = scene;
            _this.switchSceneInLoading = loading;
        }
    }

    public static void QuitGame()
    {
        if (!_this.switchingScene)
        {
            ControllerMusic.ExitGame();
            Fade = true;
            _this.switchingScene = true;
            // Quitting fades at 1 per second, so the screen turns black after one second of
            // TimePause time.
            _this.speed = 1f;
            _this.quitGame = true;
        }
    }
    #endregion

    void Awake()
    {
        _this = this;
        useGUILayout = false;
    }

    void OnDestroy()
    {
        _this = null;
    }

    void Start()
    {
        speed = ALPHA_SPEED;
        _renderer = renderer;
        _renMat = _renderer.material;
        playAlpha = false;
        // The scene opens fully black and clears in about two thirds of a second at speed 1.5.
        // Setting the colour now prevents a frame without the overlay before Update runs.
        if (startFade)
        {
            Fade = false;
            _renderer.enabled = true;
            _renMat.SetColor(NAME_COLOR, new Color(0, 0, 0, alpha));
        }
        // Shows a solid black cover without starting any fade.
        if (startOnlyBlack)
        {
            _renderer.enabled = true;
            _renMat.SetColor(NAME_COLOR, new Color(0, 0, 0, 1));
        }
    }

    void Update()
    {
        if (playAlpha)
        {
            _renderer.enabled = true;
            if (fade)
            {
                // TimePause.deltaTime keeps fades moving while timeScale is 0.
                alpha += speed * TimePause.deltaTime;
            }
            else
            {
                alpha -= speed * TimePause.deltaTime;
            }

            // Alpha is clamped at each end, and a finished fade-out hides the renderer.
            if (!fade && alpha <= 0)
            {
                _renderer.enabled = false;
                alpha = 0;
                playAlpha = false;
            }

            if (fade && alpha >= 1)
            {
                alpha = 1;
                playAlpha = false;
                if (switchScene)
                {
                    // Pause is cleared so the next scene starts with timeScale 1.
                    TimePause.Pause = false;
                    if (!switchSceneInLoading)
                    {
                        Application.LoadLevel(switchSceneName);
                    }
                    else
                    {
                        Loading.Level = switchSceneName;
                    }
                }
                if (quitGame)
                {
                    Application.Quit();
                }
            }
            _renMat.SetColor(NAME_COLOR, new Color(0, 0, 0, alpha));
        }
    }
}
