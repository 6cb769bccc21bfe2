/*
 * Spawns fireworks with a sound at random times and places for as long as the object exists; the
 * class has no code that destroys it.
 */
using UnityEngine;

public class FxFireworksOnScreen : MonoBehaviour
{
	#region vars

	public GameObject prefFireworks;
	public AudioClip[] clipBoom;
	
	private float timer;
	#endregion
	
	#region Start Update
	private void Update()
	{
		if ((timer -= Time.deltaTime) <= 0)
		{
			Add(GetRnd());
			// Each wait between fireworks is drawn anew, between 0.5 and 1.2 seconds.
			timer = Random.Range(0.5f, 1.2f);
		}
	}
	#endregion
	
	private Vector3 GetRnd()
	{
		// Coordinates are absolute world positions, not offsets from this object.
		return new Vector3(Random.Range(-6f, 6f), 3, Random.Range(-5f, 5f));
	}
	private void Add(Vector3 pos)
	{
		Sound.Play(clipBoom);
		Instantiate(prefFireworks, pos, new Quaternion());
	}
}
