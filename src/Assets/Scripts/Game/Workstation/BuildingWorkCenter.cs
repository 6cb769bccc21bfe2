using UnityEngine;

// the office: sends its free workers to the jobs; its own order raises its level
public class BuildingWorkCenter : Job
{
	// why a job can't be ordered
	public enum TypeCommand
	{
		None,
		NoGoods,
		NoWorkers,
		NoPath
	}

	public static BuildingWorkCenter _this;

	// all the office's workers: the first GetLevel + 1 of them work
	public Worker[] workers;
	// how many working workers are free
	public MGUINumberCollectionLine numberFreeWorkers;

	private int level;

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
		foreach(Worker w in workers)
			w.SetBuildingWorkCenter(this);
		if(level + 1 >= BalanceLevel._this.officeMaxLevel)
			Status = JobStatus.JobEnd;
		UpdateCounWorkers();
	}

	public int GetLevel
	{
		get { return level; }
	}

	// where the workers come home
	public Vector3 GetMovePoint
	{
		get { return new Vector3(GetPos.x, 0, GetPos.z); }
	}

	public bool IsFreeWorker
	{
		get { return GetFreeWorker() != null; }
	}

	public TypeCommand TestWorkerTo(Job job)
	{
		if(!job.balance.IsPrice())
			return TypeCommand.NoGoods;
		Worker w = GetFreeWorker();
		if(w == null)
			return TypeCommand.NoWorkers;
		if(!w.IsPathToJob(job))
			return TypeCommand.NoPath;
		return TypeCommand.None;
	}

	public void SendWorker(Job job)
	{
		GetFreeWorker().MoveToJob(job);
		UpdateCounWorkers();
	}

	public void UpdateCounWorkers()
	{
		int free = 0;
		for(int i = 0; i <= level; i++)
		{
			if(!workers[i].IsJob)
				free++;
		}
		numberFreeWorkers.SetNumber(free);
	}

	private Worker GetFreeWorker()
	{
		for(int i = 0; i <= level; i++)
		{
			if(!workers[i].IsJob)
				return workers[i];
		}
		return null;
	}

	// the office raised: one more worker, until officeMaxLevel
	public override void WorkerEndJob()
	{
		level++;
		base.WorkerEndJob();
		Status = level + 1 < BalanceLevel._this.officeMaxLevel ? JobStatus.Waiting : JobStatus.JobEnd;
	}

	public override void PushingOn()
	{
		if(Status == JobStatus.Waiting)
			ShowPointer(true, TestWorkerTo(this) != TypeCommand.None);
		GUIInfo.Activate(InfoType.Office, this);
	}
}
