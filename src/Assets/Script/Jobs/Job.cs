using UnityEngine;

// a job on the level: hovered, ordered by a click, done by a worker from the office
public class Job : MonoBehaviour
{
	public Jobs typeJob;
	public BalanceJob balance;
	// how many orders the job takes (a multi-order job has more than one)
	public int orders = 1;
	// where the worker stands to work, and how he turns there
	public Transform inMove;
	public bool rotateOnPointIs;
	public float rotateOnPointY;
	public bool rotateOnCenter;
	// the pointer over the job and its two colours
	public Renderer pointer;
	public Material pointerNormal;
	public Material pointerWarning;
	// the icon and text of the info panel
	public Mesh infoIcon;
	public Mesh infoDescriptions;

	public event EventHandlerJob eventEndJob;

	protected float timer;
	private float hitTimer;
	private int hitCount;
	private int ordersLeft;
	private Worker worker;

	public JobStatus Status { get; set; }

	protected virtual void Awake()
	{
		Status = JobStatus.Waiting;
		ordersLeft = orders;
	}

	protected virtual void Start()
	{
		ShowPointer(false, false);
	}

	protected virtual void Update()
	{
		if(Status == JobStatus.Worker)
		{
			timer += Time.deltaTime;
			worker.TimerWork.SetSize(1f - timer / balance.timeForJob);

			// a hit every hitLoopMaxTimer, at most hitLoopCountToEndJob, none in the last hitTimerPastEnd
			if(balance.hitLoop && hitCount < balance.hitLoopCountToEndJob && timer < balance.timeForJob - balance.hitTimerPastEnd)
			{
				if((hitTimer += Time.deltaTime) >= balance.hitLoopMaxTimer)
					FxLoopHit();
			}

			if(timer >= balance.timeForJob)
				WorkerEndJob();
		}
	}

	protected virtual void FxLoopHit()
	{
		hitTimer = 0;
		hitCount++;
	}

	public virtual void WorkerStartJob(Worker worker)
	{
		this.worker = worker;
		Status = JobStatus.Worker;
		timer = 0;
		hitTimer = 0;
		hitCount = 0;
		if(balance.hideInPoint)
			worker.Show = false;
		if(balance.showTimerWork)
			worker.TimerWork.Activate(worker);
	}

	public virtual void WorkerEndJob()
	{
		timer = 0;
		worker.Show = true;
		worker.TimerWork.Show = false;

		// the goods come in now, or with the worker when he carries them home
		if(!balance.cargo)
		{
			balance.BarterInc();
			for(int i = 0; i < balance.barterGoods.Length; i++)
				FXGoodsAdd.Add(balance.barterGoods[i], balance.barterCount[i], GetPos + new Vector3(0.3f * i, 0.5f, 0));
		}
		Scores.AddOnLevel(balance.scores);
		worker.JobComlited();
		worker = null;
		BuildingWorkCenter._this.UpdateCounWorkers();

		if(--ordersLeft > 0)
			Status = JobStatus.WaitingOrderMultiClick;
		else if(balance.loopJob)
			Status = JobStatus.Waiting;
		else
			Status = JobStatus.JobEnd;

		if(eventEndJob != null)
			eventEndJob(this);
	}

	// an order: the office sends a worker, or the info panel says why not
	public virtual void ClickOn()
	{
		if(Status == JobStatus.Waiting || Status == JobStatus.WaitingOrderMultiClick)
		{
			BuildingWorkCenter.TypeCommand command = BuildingWorkCenter._this.TestWorkerTo(this);
			GUIInfo.Clear();
			if(command == BuildingWorkCenter.TypeCommand.None)
			{
				balance.PayDec();
				BuildingWorkCenter._this.SendWorker(this);
				Status = JobStatus.WorkerMove;
				ShowPointer(false, false);
			}
			else if(command == BuildingWorkCenter.TypeCommand.NoGoods)
				GUIInfo.Activate(InfoType.NoGoods, this);
			else if(command == BuildingWorkCenter.TypeCommand.NoWorkers)
				GUIInfo.Activate(InfoType.NoWorkers, this);
			else
				GUIInfo.Activate(InfoType.NoPath, this);
		}
	}

	public virtual void PushingOn()
	{
		if(Status == JobStatus.Waiting || Status == JobStatus.WaitingOrderMultiClick)
		{
			ShowPointer(true, BuildingWorkCenter._this.TestWorkerTo(this) != BuildingWorkCenter.TypeCommand.None);
			GUIInfo.Activate(InfoType.PriceJob, this);
		}
	}

	public void PushingOut()
	{
		ShowPointer(false, false);
	}

	public void ShowPointer(bool show, bool warning)
	{
		pointer.enabled = show;
		pointer.material = warning ? pointerWarning : pointerNormal;
	}

	public Vector3 GetPos
	{
		get { return transform.position; }
	}

	public Vector3 GetPointForMove()
	{
		return inMove.position;
	}

	// orders left of a multi-order job
	public virtual int GetStadiaOrder
	{
		get { return ordersLeft; }
	}

	public virtual Mesh GetInfoIcon
	{
		get { return infoIcon; }
	}

	public virtual Mesh GetInfoDescriptions
	{
		get { return infoDescriptions; }
	}
}
