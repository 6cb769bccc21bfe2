using UnityEngine;

// a building that starts broken: its order repairs it
public class JobRepair : Job
{
	public bool repair = true;

	public override void WorkerEndJob()
	{
		if(repair)
			EndRepair();
		base.WorkerEndJob();
	}

	protected virtual void EndRepair()
	{
		repair = false;
	}
}
