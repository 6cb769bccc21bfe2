using UnityEngine;

// a repair made of several orders (orders); the train stops at the stopper once it is repaired
public class JobCollectionRepair : Job
{
	public TrainStopper stoper;

	public bool EndRepaer { get; private set; }

	protected override void Start()
	{
		base.Start();
		stoper.activate = false;
	}

	public override void WorkerEndJob()
	{
		base.WorkerEndJob();
		if(GetStadiaOrder <= 0)
		{
			EndRepaer = true;
			NowEndRepaer();
		}
	}

	protected virtual void NowEndRepaer()
	{
		stoper.activate = true;
	}
}
