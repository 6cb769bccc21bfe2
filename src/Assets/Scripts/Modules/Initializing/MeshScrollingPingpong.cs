/*
 * Plays a UV sprite-sheet animation that wanders back and forth. Each tick moves one cell forward
 * or backward, and after a random number of ticks it picks a new direction and a speed between
 * half and full fps. playedFrame tracks the position within 0..countAnimKeysFrame. Going past the
 * top jumps to the start cell, and going below zero jumps to the end cell. Cells are laid out as
 * in MeshScrolling: along a row first, with negative Y per row.
 */
using UnityEngine;

/// <summary>
/// Скролинг мэша с учётом начальных точек перемещения кадров, кадры неограничены
/// </summary>
public class MeshScrollingPingpong : MonoBehaviour
{
    public int countFrameX = 1;                     //количество фреймов по X
    public int countFrameY = 1;                     //количество фреймов по Y
    public float fps = 20;                          //скорость проигрывания
    public int startKeysFrameX;                     //начальный кадры-x анимации 
    public int startKeysFrameY;                     //начальный кадры-y анимации
    public int endKeysFrameX;                       //конечный кадр-x анимации 
    public int endKeysFrameY;                       //конечный кадр-y анимации
    public int countAnimKeysFrame;                  //количество кадров на анимации
    public MeshFilter meshFilter;                   //фильтр меша
    private Vector2[] deffaultUV;
    private Vector2[] frameUV;
    private Vector2 moveX;
    private Vector2 moveY;
    private Mesh mesh;
    private float timePause;
    private int playedFrame;
    private int currentFrameX;
    private int currentFrameY;
    private float fpsPause;
    private int moveTo = 1;
    private int rndFrame;

    //цикл
    void Start()
    {
        useGUILayout = false;
        fpsPause = 1 / fps;
        if (meshFilter == null)
        {
            meshFilter = GetComponent<MeshFilter>();
        }
        mesh = meshFilter.mesh;
        moveX = new Vector2(1f / countFrameX, 0);
        moveY = new Vector2(0, -(1f / countFrameY));
        deffaultUV = new Vector2[mesh.uv.Length];
        frameUV = new Vector2[mesh.uv.Length];
        for (int i = 0; i < mesh.uv.Length; i++)
        {
            deffaultUV[i].x = mesh.uv[i].x;
            deffaultUV[i].y = mesh.uv[i].y;
        }
        // The random column is replaced by the start cell two lines below. Only playedFrame keeps
        // it, so the range counter starts at a random point.
        playedFrame = currentFrameX = Random.Range(startKeysFrameX, countFrameX);
        SetFrame(startKeysFrameX, startKeysFrameY);
        currentFrameX = startKeysFrameX;
        currentFrameY = startKeysFrameY;
        SetPointRnd();
    }

    //цикл
    void Update()
    {
        if ((timePause += Time.deltaTime) >= fpsPause)
        {
            // The check uses the value before the decrement, so a count of 5 allows five steps,
            // and the sixth tick re-rolls.
            if (rndFrame-- <= 0)
            {
                SetPointRnd();
            }
            playedFrame += moveTo;
            currentFrameX += moveTo;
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
            // Stepping backward mirrors the forward wrap: from column 0 it goes to the last column
            // of the previous row, and from row 0 to the last row.
            if (currentFrameX < 0)
            {
                currentFrameX = countFrameX - 1;
                currentFrameY--;
                if (currentFrameY < 0)
                {
                    currentFrameY = countFrameY - 1;
                }
            }
            // Leaving the range jumps to the opposite end, so backward play re-enters at the end
            // cell.
            if (playedFrame > countAnimKeysFrame)
            {
                playedFrame = 0;
                currentFrameX = startKeysFrameX;
                currentFrameY = startKeysFrameY;
            }
            if (playedFrame < 0)
            {
                playedFrame = countAnimKeysFrame;
                currentFrameX = endKeysFrameX;
                currentFrameY = endKeysFrameY;
            }
            SetFrame(currentFrameX, currentFrameY);
        }
    }

    //переключение на кадр по Y-X
    void SetFrame(int x, int y)
    {
        for (int j = 0; j < deffaultUV.Length; j++)
        {
            frameUV[j] = deffaultUV[j] + (moveX * x + moveY * y);
        }
        mesh.uv = frameUV;
    }

    //установка точки остановки
    void SetPointRnd()
    {
        // With countAnimKeysFrame 12, the integer Range gives 4 to 11, excluding the top.
        // Range(0,2) gives 0 or 1 for an even direction choice. The float Range includes both
        // ends, so at fps 20 each step lasts 0.05 to 0.1 s.
        rndFrame = Random.Range(countAnimKeysFrame / 3, countAnimKeysFrame);
        moveTo = (Random.Range(0, 2) == 0) ? -1 : 1;
        fpsPause = 1f/Random.Range(fps / 2f,fps);
    }
}
