/*
 * Places a bar at a worker's ground position and shrinks it smoothly: Activate shows it full,
 * SetSize sets the target width, and Update eases toward that target until Show is set false.
 */
using UnityEngine;

public class GUITimerWork : MonoBehaviour
{
    // все рендере
    public Renderer[] renders;
    // линия которая уменьшается
    public Transform line;
	
	private bool activate;
	private float sizeX;
	
    // показ объекта
	public void Activate(Worker worker)
	{
        Show = true;
		activate = true;
		sizeX = 1f;
		SetSize(1f);
		transform.position = new Vector3(worker.transform.position.x, 0f, worker.transform.position.z);
		line.localScale = new Vector3(1f, 1f, 1f);
	}
	
    // установка размера
	public void SetSize(float size)
	{
		sizeX = size;
	}
	
    // обработка
	void Update()
	{
		if (activate)
		{
			// Eases a fraction of the gap each frame; at 60 fps the factor is 0.05, so moving from
			// 1 toward 0.5 gives 0.975 on the first frame.
			line.localScale = new Vector3(Mathf.Lerp(line.localScale.x, sizeX, 3f * Time.deltaTime), 1f, 1f);
		}
	}
	
    // включить или выключить отображение таймера
    public bool Show
    {
        set
        {
            foreach (Renderer r in renders) r.enabled = value;
            if (!value) activate = value;
        }
    }
}
