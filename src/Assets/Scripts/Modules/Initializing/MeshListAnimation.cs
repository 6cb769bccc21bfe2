using UnityEngine;

/// <summary>
/// Рисунок по кадрам листа мешей с определёной скоростью
/// </summary>

public class MeshListAnimation : MonoBehaviour
{
    private float timer;                            //таймер 
    private int currentFrame;                       //текущий кадр
    public Mesh[] listMeshesFrames;                 //лист кадров
    public MeshFilter meshFilter;                   //мешфильтр
    public float timerPauseSpeed = 1;               //скорость смены анимации
    public bool play;                               //проигрывание

    //проигрывание 
    public bool Play { set { play = value; } }

    //цикл
    void Update()
    {
        if (play)
        {
            // Show one mesh per timerPauseSpeed seconds. The first swap waits a full interval.
            if ((timer += Time.deltaTime) >= timerPauseSpeed)
            {
                meshFilter.mesh = listMeshesFrames[currentFrame];
                timer = 0;
                // Post-increment means the mesh just shown was currentFrame. It then advances, and
                // wraps to 0 after the last frame.
                if (currentFrame++ >= listMeshesFrames.Length - 1)
                {
                    currentFrame = 0;
                }
            }
        }
    }
}
