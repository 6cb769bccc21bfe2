/*
 * Runs a semaphore job that halts a train and collects rent, or first serves as a repair job when
 * the level starts it broken. In Start, the level setting picks the mode: in repair mode the mesh
 * and balance are swapped, and the normal balance is kept for later. In normal mode, Update arms
 * the stopper while the rent controller reports a stop. On the train's first contact it turns red
 * and raises an attention icon. A worker starting the job opens the semaphore and moves the train
 * again; finishing pays the rent. The single live instance is kept in a static field for Get and
 * IsTrain.
 */
using UnityEngine;

public class JobSimaphore : Job
{
	public MeshFilter plask;
	public Mesh colorNormal;
	public Mesh colorRad;
	public Mesh colorGreen;
	public TrainStopper stopper;
	public Mesh meshRepair;
	public BalanceJob balanceRepair;
	public AudioClip clipHitUpdate;
	public AudioClip clipEndUpdate;
	public IcoPingPong icoAttention;

	/// <summary>
	/// Cached in Start from the train and rent singletons; every later method depends on them being
	/// set.
	/// </summary>
	private Train train;
	private ControllerRent rent;
	/// <summary>
	/// True while the red mesh is shown; the Update blocks use it so the stopper is armed once and
	/// the red state clears only after the rent stop ends.
	/// </summary>
	private bool showRad;
	/// <summary>
	/// Holds the normal balance while the repair balance is in use, so WorkerEndJob can put it
	/// back.
	/// </summary>
	private BalanceJob balanceWork;
	private bool repair;
	private bool trainStoping;
	/// <summary>
	/// Cleared in OnDestroy, so Get returns null and IsTrain cannot be read once the object is
	/// gone.
	/// </summary>
	static JobSimaphore _this;
	
	protected override void Awake()
	{
		base.Awake();
		_this = this;
	}
	
	void OnDestroy()
	{
		_this = null;
	}
	
	protected override void Start()
	{
		base.Start();
		train = Train.Get();
		rent = ControllerRent.Get();
		// The repair flag is read once here; only WorkerEndJob clears it later.
		repair = BalanceLevel._this.SimaphoreRepair;
		if(repair)
		{
			plask.mesh = meshRepair;
			// Store the working balance before replacing it, because the repair branch of
			// WorkerEndJob restores it.
			balanceWork = balance;
			balance = balanceRepair;
		}
	}
	
	protected override void Update()
	{
		base.Update();
		
		if(!repair)
		{
			// Arm the stopper only while the rent controller is stopped and the red state isn't
			// already showing.
			if(!showRad && rent.Stop())
			{
				stopper.activate = true;
			}
			
			if(showRad && !rent.Stop())
			{
				showRad = false;
				plask.mesh = colorNormal;
			}
			
			// trainStoping makes this a one-shot: the red mesh, the icon and the GUI event fire on
			// the first contact, not on every frame of contact.
			if(!trainStoping && stopper.activate && stopper.GetFirstContact)
			{
				trainStoping = true;
				showRad = true;
				icoAttention.Play = true;
				plask.mesh = colorRad;
				GUIInfo.UpdateEvent();
			}
		}
	}
	
	public override void WorkerStartJob( Worker worker )
	{
		base.WorkerStartJob( worker );
		if(!repair)
		{
			// Reopening the semaphore resets the stop state, so the next train can be caught
			// again.
			train.SimaphoreOpen();
			rent.StartMoveTrainOnLevel();
			stopper.activate = false;
			trainStoping = false;
			plask.mesh = colorGreen;
			icoAttention.Play = false;
		}
	}
	
	protected override void FxLoopHit ()
	{
		base.FxLoopHit ();
		Sound.Play(clipHitUpdate);
		ControllerFx.Add(FxType.Dust,transform.position);
	}
	
	public override void WorkerEndJob ()
	{
		// In normal mode, finishing pays the level rent, floats a cash effect half a unit above
		// the semaphore and marks the current train as already served.
		if(!repair)
		{
			rent.PayRent();
			FXGoodsAdd.Add(Goods.Cash, BalanceLevel._this.GetRentOnLevel (), transform.position + new Vector3(0,0.5f,0));
			plask.mesh = colorNormal;
			train.NewTrain = false;
		}
		else
		{
			// Leaving repair mode here means the later Update, ClickOn and PushingOn calls take
			// the normal path from now on; base.WorkerEndJob runs after this switch.
			repair = false;
			balance = balanceWork;
			rent.EndRepaerSimaphore();
			plask.mesh = colorNormal;
			ControllerFx.Add(FxType.Dust,transform.position);
			Sound.Play(clipEndUpdate);
		}
		base.WorkerEndJob ();
	}
	
	public override void ClickOn()
	{
		if(!repair)
		{
			// A click in normal mode counts only when a new, stopped train is touching the
			// stopper.
			if(rent.Stop() && train.NewTrain && stopper.GetFirstContact)
			{
				base.ClickOn();
			}
		}
		else
		{
			base.ClickOn();
		}
	}
	
	public static bool IsTrain
	{
		get
		{
			// Same three conditions as ClickOn, read from the live instance.
			if(_this.rent.Stop() && _this.train.NewTrain && _this.stopper.GetFirstContact)
				return true;
			return false;
		}
	}
	
	public override void PushingOn ()
	{
		if(!repair)
		{
			bool warning = false;
			// A warning marks the pointer when the work centre reports any command other than None
			// for this job, when there is no new train or when the stopper has no contact.
			if( BuildingWorkCenter._this.TestWorkerTo( this ) != BuildingWorkCenter.TypeCommand.None || 
				!train.NewTrain || 
				!stopper.GetFirstContact)
				warning = true;
			
			if ( rent.Stop() && train.IsMoving() && train.NewTrain && stopper.GetFirstContact )
			{
				if(Status == JobStatus.Waiting || Status == JobStatus.WaitingOrderMultiClick)
					GUIInfo.Activate(InfoType.Simaphore, this);
			}
			
			// If the train isn't moving or hasn't reached the stopper, the info panel still opens,
			// and the pointer is forced into its warning form.
			if(!train.IsMoving() || !stopper.GetFirstContact)
			{
					warning = true;
					if(Status == JobStatus.Waiting || Status == JobStatus.WaitingOrderMultiClick)
						GUIInfo.Activate(InfoType.Simaphore, this);
			}

			if(Status == JobStatus.Waiting || Status == JobStatus.WaitingOrderMultiClick)
				ShowPointer(true,warning);
		}
		else
		{
			base.PushingOn();
		}
	}
	
	public static JobSimaphore Get()
	{
		return _this;
	}

}
