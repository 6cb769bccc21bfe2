using UnityEngine;

// a mailbox: shown by ControllerJobMail, waits for an order, hides again when done
public class JobMail : Job
{
	public Renderer[] renders;

	public bool Show
	{
		set
		{
			foreach(Renderer r in renders)
				r.enabled = value;
			collider.enabled = value;
			ShowPointer(false, false);
			Status = value ? JobStatus.Waiting : JobStatus.None;
		}
	}

	protected override void Start()
	{
		base.Start();
		Show = false;
		ControllerJobMail.Actiate(this);
	}

	public override void WorkerEndJob()
	{
		base.WorkerEndJob();
		Show = false;
		ControllerJobMail.ToFreeList(this);
	}
}
