/*
 * Toggles a renderer on a blink timer: it stays hidden for 2 to 4 random seconds, then shows for
 * 0.1 s.
 */
using UnityEngine;

public class SceneMenuEyes : MonoBehaviour {
	
	public Renderer _render;
	float openedTime;

	void Start () 
	{
		Opened();
	}
	
	void Update () 
	{
		if((openedTime-=Time.deltaTime) <= 0)
		{
			// A hidden renderer is about to be shown, so the short 0.1 s period is set; a shown
			// one gets a new 2 to 4 s period before it is hidden.
			if(!_render.enabled)
				openedTime = 0.1f;
			else
				Opened();
			_render.enabled = !_render.enabled;
		}
	}
	
	void Opened()
	{
		openedTime = Random.Range(2f,4f);
	}
}
