using UnityEngine;

// гуи заголовок
public class GUIInfoElementTitle : MonoBehaviour
{
	public MeshFilter meshFilter; // меш объект
	public Jobs[] meshesTitleJobs; // список работ
	public Mesh[] meshesTitle; // список заголовков
	
	// установка заголовка для определённой работы
	public void SetTitle(Jobs job)
	{
		// The first matching job wins. With no match the current mesh is kept.
		for (int i=0; i<meshesTitleJobs.Length; i++)
		{
			if (meshesTitleJobs[i] == job)
			{
				meshFilter.mesh = meshesTitle[i];
				
				break;
			}
		}
	}
}
