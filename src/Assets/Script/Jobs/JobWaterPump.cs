/*
 * Runs a water pump that has to be repaired first and then produces water on its own. Start and
 * EndRepair turn the pump's animation and renderer on or off to match the repair flag. Once
 * repaired, Update adds barterCount[0] water each balance.timerWorkingFactory seconds. Workers,
 * clicks and the pointer are handled only during repair; afterwards pushing just shows the price
 * info.
 */
using UnityEngine;

public class JobWaterPump : JobRepair
{
	public AudioClip clipWorking;
	public MeshListAnimation meshListAnim;
	public Renderer renderVint;
	
	private float timerWorking;
	
	protected override void Start ()
	{
		base.Start ();
		
		if(repair)
		{
			renderVint.enabled = false;
			meshListAnim.Play = false;
		}
		else
		{
			meshListAnim.Play = true;
			renderVint.enabled = true;
		}
	}
	
	protected override void Update ()
	{
		base.Update ();
		if(!repair)
		{
			// The accumulator resets to zero rather than subtracting, so leftover time is dropped:
			// with a 3 s period, each tick just past 3 s pays once and the count starts again from
			// 0.
			if( (timerWorking += Time.deltaTime) >= balance.timerWorkingFactory)
			{
				timerWorking = 0;
				FXGoodsAdd.Add (Goods.Water, balance.barterCount[0], transform.position + new Vector3(0,0.5f,0));
				Bank.IncGoods(Goods.Water, balance.barterCount[0]);
			}
		}
	}
	
	public override void WorkerStartJob (Worker worker)
	{
		// After the repair, workers don't start a job here, because the pump produces by itself.
		if(repair)
			base.WorkerStartJob (worker);
	}
	
	protected override void EndRepair ()
	{
		base.EndRepair ();
		meshListAnim.Play = true;
		renderVint.enabled = true;
		Sound.Play(clipWorking);
	}
	
	public override void ClickOn ()
	{
		if(repair)
			base.ClickOn ();
	}
	
	public override void PushingOn ()
	{
		if(!repair)
			GUIInfo.Activate(InfoType.PriceJob, this);
		else
			base.PushingOn ();
	}
}
