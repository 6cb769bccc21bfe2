/*
 * Animates a sprite sheet by shifting a mesh's UV coordinates. The texture is split into
 * countFrameX by countFrameY cells, and each cell's offset is added to the UVs copied in Awake.
 * Several animations share one sheet. For each key index, startKeysFrameX/Y give the first cell,
 * countAnimKeysFrame gives the length and playAnimation says whether it runs. Update steps along a
 * row and then down, at fps, and returns to the key's start cell after its frame count.
 * SetCurrentKey switches animation. animOnPause uses TimePause.deltaTime so the animation keeps
 * running during a pause.
 */
using UnityEngine;

/// <summary>
/// Скролинг мэша с учётом начальных точек перемещения кадров, кадры неограничены, 
/// количество точек старта проигрывания можно менять - их количество совпадает с количеством анимаций
/// </summary>
public class MeshScrolling : MonoBehaviour
{
    public int countFrameX = 1;                     //количество фреймов по X
    public int countFrameY = 1;                     //количество фреймов по Y
    public float fps = 20;                          //скорость проигрывания
    public bool animOnPause;                        //блокировка паузы таймера
    public bool rndFrameX;                          //случайный начальный кадр
    public bool[] playAnimation;                    //прогирываемые анимации
    public int[] startKeysFrameX;                   //начальный кадры-x анимации 
    public int[] startKeysFrameY;                   //начальный кадры-y анимации
    public int[] countAnimKeysFrame;                //количество кадров на анимации
    private Vector2[] deffaultUV;
    private Vector2[] frameUV;
    private Vector2 moveX;
    private Vector2 moveY;
    private Mesh mesh;
    private float timePause;
    private int playedFrame;
    private int currentFrameX;
    private int currentFrameY;
    private int currentKey;
    private float fpsPause;
    private int maxFrame;
    private bool playAnimations;
    private Renderer _rederer;

    //показать/скрыть рисунок объекта
    public bool Show
    {
        set
        {
            _rederer.enabled = value;
        }
    }

    //инициализация
    void Awake()
	{
        useGUILayout = false;
        // Seconds per frame: at fps 20 a new cell shows every 0.05 s.
        fpsPause = 1/fps;  
        mesh = GetComponent<MeshFilter>().mesh;
        _rederer = renderer;
        // One cell is 1/countFrameX wide and 1/countFrameY tall, and row steps are negative so
        // later rows lie lower on the texture. With 4 by 2 cells, moveX is (0.25, 0) and moveY is
        // (0, -0.5).
        moveX = new Vector2(1f / countFrameX, 0);
        moveY = new Vector2(0, -(1f / countFrameY));
        // Keeping the untouched UVs lets SetFrame compute each cell from the base instead of
        // piling up offsets.
        deffaultUV = new Vector2[mesh.uv.Length];
        frameUV = new Vector2[mesh.uv.Length];
        for (int i = 0; i < mesh.uv.Length; i++)
        {
            deffaultUV[i].x = mesh.uv[i].x;
            deffaultUV[i].y = mesh.uv[i].y;
        }
        if (rndFrameX)
        {
            // Start later replaces currentFrameX with the key's start cell but keeps playedFrame.
            // The first cycle therefore ends that many frames early, which staggers copies of the
            // object.
            playedFrame = currentFrameX = Random.Range(0, countFrameX);
        }
	}

    //цикл
    void Start()
    {
        // Start runs after Awake, so the first cell displayed is always the current key's start.
        SetFrame(startKeysFrameX[currentKey], startKeysFrameY[currentKey]);
        currentFrameX = startKeysFrameX[currentKey];
        currentFrameY = startKeysFrameY[currentKey];
    }

    //цикл
    void Update()
    {
        // A currentKey past the end of playAnimation falls back to entry 0. The same fallback
        // applies to countAnimKeysFrame below.
        if (currentKey >= playAnimation.Length)
        {
            playAnimations = playAnimation[0];
        }
        else
        {
            playAnimations = playAnimation[currentKey];
        }
        if (playAnimations)
        {
            float delta;
            if (animOnPause)
            {
                delta = TimePause.deltaTime;
            }
            else
            {
                delta = Time.deltaTime;
            }
            timePause += delta;
            if (timePause >= fpsPause)
            {
                // After the last column the row advances, and after the last row it wraps to row
                // 0. With 4 by 2 cells, (3,0) is followed by (0,1), and (3,1) by (0,0).
                playedFrame++;
                currentFrameX++;
                timePause = 0;
                if (currentFrameX >= countFrameX)
                {
                    currentFrameX = 0;
                    currentFrameY++;
                    if (currentFrameY >= countFrameY)
                    {
                        currentFrameY = 0;
                    }
                }
                SetFrame(currentFrameX, currentFrameY);
                if (currentKey >= countAnimKeysFrame.Length)
                {
                    maxFrame = countAnimKeysFrame[0];
                }
                else
                {
                    maxFrame = countAnimKeysFrame[currentKey];
                }
                // With start (2,0), 3 frames and 4 by 2 cells, the visible cells are (2,0), (3,0),
                // (0,1), then (2,0) again. The cell set on the third step, (1,1), is overwritten
                // here within the same call.
                if (playedFrame >= maxFrame)
                {
                    playedFrame = 0;
                    SetFrame(startKeysFrameX[currentKey], startKeysFrameY[currentKey]);
                    currentFrameX = startKeysFrameX[currentKey];
                    currentFrameY = startKeysFrameY[currentKey];
                }
            }
        }
    }

    //переключение на кадр по Y-X
    void SetFrame(int x, int y)
    {
        for (int j = 0; j < deffaultUV.Length; j++)
        {
            // For 4 by 2 cells at column 1, row 1, every UV moves by (0.25, -0.5).
            frameUV[j] = deffaultUV[j] + (moveX * x + moveY * y);
        }
        mesh.uv = frameUV;
    }

    //установка ключа анимации, какую проигрывать
    public int SetCurrentKey
    {
        get
        {
            return currentKey;
        }
        set
        {
            // Setting the current key again does nothing, so the animation does not restart. An
            // index past startKeysFrameX only logs a message.
            if (value != currentKey)
            {
                if (value < startKeysFrameX.Length)
                {
                    currentKey = value;
                    playedFrame = 0;
                    SetFrame(startKeysFrameX[currentKey], startKeysFrameY[currentKey]);
                    currentFrameX = startKeysFrameX[currentKey];
                    currentFrameY = startKeysFrameY[currentKey];
                }
                else
                {
                    Debug.Log("No is frame key");
                }
            }
        }
    }

    //установка ключа анимации, какую проигрывать, ссоторым кадрам начинать
    public int SetCurrentKeyAndFrame
    {
        get
        {
            return currentKey;
        }
        set
        {
            if (value != currentKey)
            {
                // Only the row and the shown cell are reset. currentFrameX and playedFrame carry
                // over, so the next step continues from the old column on the new key's row, and
                // the cycle counts from the old progress.
                if (value < startKeysFrameX.Length)
                {
                    currentKey = value;
                    SetFrame(startKeysFrameX[currentKey], startKeysFrameY[currentKey]);
                    currentFrameY = startKeysFrameY[currentKey];
                }
                else
                {
                    Debug.Log("No is frame key");
                }
            }
        }
    }

    //возврат ключа анимации, какую проигрываем
    public int GetCurrentKey { get { return currentKey; } }

    //установка скорости смены анимаций
    public float SetSpeed { set { fpsPause = 1 / value; } }
}
