using UnityEngine;

/// <summary>
/// Start and Update are empty, so the component holds no state or behaviour.
/// </summary>
public class RailroadUnit : MonoBehaviour 
{
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
