/*
 * Runs a stone job: each work hit spawns dust and a hit sound. On completion it shows one random
 * stump renderer, hides the main mesh and disables the collider so it can't be picked again.
 */
using UnityEngine;

public class JobStone : Job {
	
	public MeshRenderer[] stumps;
	public Transform plask;
	public MeshRenderer plaskTreeRender;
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
		// Random.Range with int arguments excludes the upper bound, so any index of stumps can be
		// picked; the array must not be empty.
		stumps[Random.Range(0,stumps.Length)].enabled = true;
		plaskTreeRender.enabled = false;
		collider.enabled = false;
	}
}
