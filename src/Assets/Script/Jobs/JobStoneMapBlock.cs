/*
 * Runs a map-blocking stone job that only adds a dust effect and a hit sound to each work hit;
 * finishing is left to the base job.
 */
using UnityEngine;

public class JobStoneMapBlock : Job {
	
	public AudioClip[] soundHit;
	public GameObject fxDust;
	
	protected override void Update()
	{
		base.Update();
	}
	
	protected override void FxLoopHit ()
	{
		base.FxLoopHit ();
		Instantiate(fxDust, transform.position, new Quaternion());
		Sound.Play(soundHit);
	}
	
	public override void WorkerEndJob ()
	{
		base.WorkerEndJob ();
	}
}
