using UnityEngine;

/// <summary>
/// Музыка игры через один объект, сохраняемый между сценами
/// </summary>
public class ControllerMusic : MonoBehaviour
{
    //скорость затухания, как у затемнения экрана
    private const float SPEED_STOP = 1.5f;

    public AudioClip musicMenu;     //музыка меню, истории, выбора уровня
    public AudioClip musicLevel;    //музыка уровней
    public AudioClip clipWin;       //уровень пройден
    public AudioClip clipGameOver;  //время вышло
    public AudioClip clipTimeOver;  //начало красной зоны

    private AudioSource source;
    private string scene;
    private bool playing;
    private bool stopping;

    private static ControllerMusic _this;

    void Awake()
    {
        _this = this;
        source = gameObject.AddComponent<AudioSource>();
        source.loop = true;
    }

    void OnDestroy()
    {
        _this = null;
    }

    void Update()
    {
        //новая сцена: её музыка, если не играет (сцена Loading без музыки)
        if (scene != Application.loadedLevelName)
        {
            scene = Application.loadedLevelName;
            if (scene != "Loading")
            {
                AudioClip music = scene.StartsWith("Level") ? musicLevel : musicMenu;
                if (!playing || source.clip != music)
                {
                    PlayMusic(music);
                }
            }
        }
        //плавная остановка
        if (stopping)
        {
            source.volume -= SPEED_STOP * TimePause.deltaTime;
            if (source.volume <= 0)
            {
                Stop();
            }
        }
    }

    void PlayMusic(AudioClip music)
    {
        Stop();
        source.clip = music;
        source.Play();
        playing = true;
    }

    void Stop()
    {
        source.Stop();
        source.volume = 1f;
        playing = false;
        stopping = false;
    }

    //музыка остановлена, звучит мелодия
    void Jingle(AudioClip clip)
    {
        Stop();
        source.PlayOneShot(clip, 1f);
    }

    //плавно остановить музыку
    public static void StopSmooth()
    {
        if (_this != null && _this.playing)
        {
            _this.stopping = true;
        }
    }

    public static void Win()
    {
        if (_this != null)
        {
            _this.Jingle(_this.clipWin);
        }
    }

    public static void GameOver()
    {
        if (_this != null)
        {
            _this.Jingle(_this.clipGameOver);
        }
    }

    //мелодия поверх музыки
    public static void TimeOver()
    {
        if (_this != null)
        {
            _this.source.PlayOneShot(_this.clipTimeOver, 1f);
        }
    }

    public static void ExitGame()
    {
        if (_this != null)
        {
            _this.Stop();
        }
    }
}
