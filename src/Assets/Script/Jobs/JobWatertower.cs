/*
 * Runs a water tower built on the train-barter job. While it is working outside repair mode, it
 * puts out a dust effect every half second. Pushing shows the price info when a train is in
 * contact and the work isn't finished, and the water tower info otherwise.
 */
using UnityEngine;

public class JobWatertower : JobBuildingBarterTrain
{
	float timerFx;
	
	protected override void Update ()
	{
		base.Update ();
		
		if(!repair)
		{
			if(working)
			{
				// The timer resets to 0 rather than carrying the remainder over, so the dust
				// spacing is about 0.5 s, rounded up to whole frames.
				if( (timerFx += Time.deltaTime) >= 0.5f)
				{
					timerFx = 0;
					ControllerFx.Add (FxType.Dust, transform.position);
				}
			}
		}
	}
	
	public override void PushingOn ()
	{
		if(!repair)
		{
			if( isContact && !endWorking)
			{
				bool warning = false;
				// The warning pointer appears when the work centre reports any command other than
				// None for this job.
				if( BuildingWorkCenter._this.TestWorkerTo( this ) != BuildingWorkCenter.TypeCommand.None || 
					endWorking)
					warning = true;
				
				if(Status == JobStatus.Waiting || Status == JobStatus.WaitingOrderMultiClick)
					ShowPointer(true,warning);

				if(Status == JobStatus.Waiting || Status == JobStatus.WaitingOrderMultiClick)
					GUIInfo.Activate(InfoType.PriceJob, this);
			}
			else
			{
				if(Status == JobStatus.Waiting || Status == JobStatus.WaitingOrderMultiClick)
					GUIInfo.Activate(InfoType.Watertower, this);
			}
		}
		else
		{
			base.PushingOn ();
		}
	}
}
