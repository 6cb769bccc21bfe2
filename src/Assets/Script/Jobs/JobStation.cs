/*
 * Runs a station that first has to be repaired and afterwards pays cash each time a train reaches
 * its stopper. Once the repair ends, the stopper is armed and the balance switches to the station
 * balance. Update then pays barterCount[0] cash on each new contact. After the repair, the info
 * mesh getters and PushingOn show station data in place of the repair data.
 */
using UnityEngine;

public class JobStation : JobCollectionRepair
{
	public AudioClip clipCoins;
	public Mesh infoIconsPastRepair;
   	public Mesh infoDescriptionsPastRepair;
	public BalanceJob balanceStation;
	
	/// <summary>
	/// Edge flag: true while the stopper reports contact, so one contact pays once; it resets when
	/// contact ends.
	/// </summary>
	bool contact;
	
	protected override void NowEndRepaer ()
	{
		// Called when the repair finishes; arming the stopper is what lets Update start paying.
		stoper.activate = true;
		balance = balanceStation;
	}
	
	protected override void Update ()
	{
		base.Update ();
		if(stoper.GetFirstContact)
		{
			if(!contact)
			{
				contact = true;
				Sound.Play(clipCoins);
				// The floating effect and the bank both use the first barter amount, so the shown
				// and credited cash match.
				FXGoodsAdd.Add (Goods.Cash, balanceStation.barterCount[0], transform.position + new Vector3(0,0.5f,0));
				Bank.IncGoods(Goods.Cash, balanceStation.barterCount[0]);
			}
		}
		else
		{
			if(contact)
				contact = false;
		}
	}

	public override Mesh GetInfoDescriptions {
		get {
			if(EndRepaer)
				return infoDescriptionsPastRepair;
			else
				return base.GetInfoDescriptions;
		}
	}

	public override Mesh GetInfoIcon {
		get {
			if(EndRepaer)
				return infoIconsPastRepair;
			else
				return base.GetInfoIcon;
		}
	}

	public override void PushingOn ()
	{
		if(EndRepaer)
			GUIInfo.Activate(InfoType.PriceJob, this);
		else
			base.PushingOn ();
	}

	public override int GetStadiaOrder {
		get {
			return base.GetStadiaOrder;
		}
	}

}
