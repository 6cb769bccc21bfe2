/*
 * Runs a tree-felling job. Each hit makes the tree pulse in scale with dust and sound. In the last
 * half second of the job timer the tree tips over while its shadow slides and shrinks. When the
 * job ends, a random stump appears and the tree, its shadow and its collider are switched off.
 */
using UnityEngine;

public class JobTree : Job {
	
	public MeshRenderer[] stumps;
	public Transform plaskTree;
	public MeshRenderer plaskTreeRender;
	public Transform shadow;
	public MeshRenderer shadowRender;
	public AudioClip[] soundHit;
	public AudioClip soundFalling;
	public GameObject fxDust;
	
	int stumpId;
	/// <summary>
	/// Fall angle in degrees, growing at 40 per second while falling.
	/// </summary>
	float fxFallingValue;
	bool fxFalling;
	/// <summary>
	/// Hit-pulse scale, set to 1.07 on a hit and eased back toward 1 in Update.
	/// </summary>
	float fxSlace;
	protected override void Update()
	{
		base.Update();
		if(!fxFalling)
		{
			// Starts the fall once the job timer is within 0.5 s of the job time.
			if(timer > balance.timeForJob - 0.5f)
			{
				Sound.Play(soundFalling);
				fxFalling = true;
			}
		}
		
		if(fxFalling)
		{
			fxFallingValue += 40f * Time.deltaTime;
			plaskTree.eulerAngles = new Vector3(0, fxFallingValue, -fxFallingValue);
			shadow.position = shadow.position + new Vector3(0.4f*Time.deltaTime,0,0.4f*Time.deltaTime);
			// The shadow shrinks as the tree falls: after 0.5 s the angle is 20, so the scale is 1
			// - 20/100 = 0.8.
			float s = 1f - fxFallingValue/100f;
			shadow.localScale = new Vector3(s,s,s);
		}

		if(fxSlace > 1f)
		{
			fxSlace = Mathf.Lerp(fxSlace, 1f, 7f * Time.deltaTime);
			if(!fxFalling)
				shadow.localScale = new Vector3(fxSlace,fxSlace,fxSlace);
			plaskTree.localScale = new Vector3(fxSlace,fxSlace,fxSlace);
		}
	}
	
	protected override void FxLoopHit ()
	{
		base.FxLoopHit ();
		// Hits during the fall get no pulse or dust, so they can't disturb the falling animation.
		if(!fxFalling)
		{
			Instantiate(fxDust, transform.position, new Quaternion());
			Sound.Play(soundHit);
			fxSlace = 1.07f;
			plaskTree.localScale = new Vector3(fxSlace,fxSlace,fxSlace);
		}
	}
	
	public override void WorkerEndJob ()
	{
		base.WorkerEndJob ();
		stumpId =  Random.Range(0,stumps.Length);
		stumps[stumpId].enabled = true;
		plaskTreeRender.enabled = false;
		shadowRender.enabled = false;
		collider.enabled = false;
		fxFalling = false;
	}
}
