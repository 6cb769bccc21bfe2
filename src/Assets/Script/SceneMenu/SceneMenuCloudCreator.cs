/*
 * Fills the menu sky with clouds: ten at start, then one every half second. Each one is offset
 * randomly by up to 3 units sideways from the prefab position.
 */
using UnityEngine;

public class SceneMenuCloudCreator : MonoBehaviour {
	
	
	const float MAX_TIMER_TO_CREATE = 0.5f;
	
	public GameObject prefCloud;
	
	float timerToCreate;

	// Use this for initialization
	void Start () 
	{
		for(int i=0; i<10;i++)
			Create();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if((timerToCreate += Time.deltaTime) > MAX_TIMER_TO_CREATE)
		{
			// The timer resets to 0, so spawning happens about every 0.5 s, rounded to whole
			// frames.
			timerToCreate = 0;
			Create();
		}
	}
	
	void Create()
	{
		Transform clNew = ((GameObject)Instantiate(prefCloud)).transform;
		clNew.position = clNew.position + new Vector3(Random.Range(-3f,3f),0,0);
	}
}
