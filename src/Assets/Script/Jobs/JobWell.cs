/*
 * Plays a working sound each time a worker starts the well job.
 */
using UnityEngine;

public class JobWell : Job
{
	public AudioClip clipWorking;
	
	public override void WorkerStartJob (Worker worker)
	{
		base.WorkerStartJob (worker);
		Sound.Play(clipWorking);
	}
}
