/*
 * Counts frame time only while Status is JobEnd. When the count reaches
 * balance.timerWorkingFactory it goes back to 0, so any overshoot is dropped. Then
 * balance.BarterInc runs, and FXGoodsAdd.Add gets each barter good and its count, placed 0.3
 * further along x for each good. Clicking a finished factory opens its info panel instead of the
 * base handling.
 */
using UnityEngine;

// once built, makes its goods every balance.timerWorkingFactory seconds
public class JobFactory : Job
{
	private float timerWorking;

	protected override void Update()
	{
		base.Update();
		if(Status == JobStatus.JobEnd)
		{
			if((timerWorking += Time.deltaTime) >= balance.timerWorkingFactory)
			{
				timerWorking = 0;
				balance.BarterInc();
				for(int i = 0; i < balance.barterGoods.Length; i++)
					FXGoodsAdd.Add(balance.barterGoods[i], balance.barterCount[i], GetPos + new Vector3(0.3f * i, 0.5f, 0));
			}
		}
	}

	// the share of the period done
	public float GetTimeWorking
	{
		get { return timerWorking / balance.timerWorkingFactory; }
	}

	public override void PushingOn()
	{
		if(Status == JobStatus.JobEnd)
			GUIInfo.Activate(InfoType.Factory, this);
		else
			base.PushingOn();
	}
}
