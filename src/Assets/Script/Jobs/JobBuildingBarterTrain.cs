using UnityEngine;

// a building that serves the train standing at its stopper; first repaired.
// Its balance is a loopJob: it waits for an order again after each one.
public class JobBuildingBarterTrain : Job
{
	public bool repair = true;
	public TrainStopper stopper;

	// the train stands at the stopper
	protected bool isContact;
	// the worker is at work
	protected bool working;
	// this train has been served
	protected bool endWorking;

	protected override void Start()
	{
		base.Start();
		stopper.activate = !repair;
	}

	protected override void Update()
	{
		base.Update();
		isContact = stopper.GetFirstContact;
		// the train has left: the next one stops again
		if(endWorking && !isContact)
		{
			endWorking = false;
			stopper.activate = true;
		}
	}

	public override void ClickOn()
	{
		if(repair || (isContact && !endWorking))
			base.ClickOn();
	}

	public override void WorkerStartJob(Worker worker)
	{
		base.WorkerStartJob(worker);
		working = !repair;
	}

	// the price was paid with the order, the goods come in now; then the train goes
	public override void WorkerEndJob()
	{
		if(repair)
		{
			repair = false;
			stopper.activate = true;
		}
		else
		{
			working = false;
			endWorking = true;
			stopper.activate = false;
			Train._this.PlaySoundGo();
		}
		base.WorkerEndJob();
	}
}
