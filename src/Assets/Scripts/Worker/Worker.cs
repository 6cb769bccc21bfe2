/*
 * A worker that walks from the work center to a Job, works there and returns, driven by MoveUnit's
 * movement callbacks. MoveToJob starts the trip and shows the model. On arrival MoveFinished uses
 * moveToJob and moveToHome to either start work or hide the worker and report to the
 * BuildingWorkCenter. The Job calls JobComlited to send the worker home, carrying cargo when the
 * job's balance says so, and cargo is credited through BarterInc. A walk-past trip goes to a job
 * point and then heads home without taking that job.
 */
using UnityEngine;

public class Worker : MoveUnit {

    public MeshRenderer shadow;
    /// <summary>
    /// Child props; PlayAnimation passes each one the current animation so each shows or hides
    /// itself.
    /// </summary>
    private WorkerThings[] things;

    private SkinnedMeshRenderer[] meshesRenderer;
    public GameObject prefTimerWork;
    public GameObject prefIcoRender;
    public GameObject prefTrace;


    private bool moveToJob = false;
    private bool moveToHome = false;
    private bool isCargo = false;
    private bool isJob = false;
    public bool IsJob { get { return isJob; } }
    private Job job;

    private string animKey;
    /// <summary>
    /// Clip time already consumed by earlier loops in GetAnimTime; reset whenever a new animation
    /// starts.
    /// </summary>
    private float animTimeOld;

    private GUITimerWork timerWork;
    /// <summary>
    /// Created from prefTimerWork on first access and left hidden until a caller shows it.
    /// </summary>
    public GUITimerWork TimerWork {
        get {
            if (timerWork == null) {
                timerWork = ((GameObject)Instantiate(prefTimerWork)).GetComponent<GUITimerWork>();
                timerWork.Show = false;
            }
            return timerWork;
        }
    }

    private Renderer icoRender;
    private Transform workerIcoTransform;
    /// <summary>
    /// Creates the icon on first use, then places it at the worker's current x and z at height 0
    /// before toggling it. The icon only moves again when this is set again.
    /// </summary>
    public bool Ico {
        set {
            if (icoRender == null) {
                workerIcoTransform = ((GameObject)Instantiate(prefIcoRender)).transform;
                icoRender = workerIcoTransform.GetComponentInChildren<Renderer>();
            }
            Vector3 v3 = transform.position;
            workerIcoTransform.position = new Vector3(v3.x, 0, v3.z);
            icoRender.enabled = value;
        }
    }

    /// <summary>
    /// Model and icon are exclusive: showing the worker hides the icon, and hiding the worker shows
    /// it.
    /// </summary>
    public bool Show {
        set {
            Ico = !value;

            shadow.enabled = value;
            foreach (SkinnedMeshRenderer smr in meshesRenderer) {
                smr.enabled = value;
            }
        }
    }

    protected override void Awake() {
        base.Awake();
        things = GetComponentsInChildren<WorkerThings>();
        meshesRenderer = GetComponentsInChildren<SkinnedMeshRenderer>();
    }

    protected override void Start() {
        base.Start();
        // Show false would turn the icon on, so Ico is cleared afterwards to leave both hidden at
        // start.
        Show = false;
        Ico = false;
    }

    void Update() {
        Traces();
    }

    private float timerTrace = 0;
    private bool traceP = false;
    private void Traces() {
        if (BalanceLevel._this.isWorkerTrace) {
            // Traces drop only while an animation plays and the unit is moving.
            if (animation.isPlaying && IsMoving) {
                // One trace every 0.1 s, about 10 per second, each shifted 0.07 units forward or
                // back along the heading in turn.
                if ((timerTrace += Time.deltaTime) >= 0.1f) {
                    timerTrace = 0;
                    Transform obj = ((GameObject)Instantiate(prefTrace)).transform;
                    obj.position = _transform.position;
                    // Keeps the trace prefab's own x and z tilt and takes only the worker's yaw.
                    obj.rotation = Quaternion.Euler(obj.eulerAngles.x, _transform.eulerAngles.y, obj.eulerAngles.z);
                    obj.Translate(0, 0, traceP ? 0.07f : -0.07f);
                    traceP = !traceP;
                }
            }
        }
    }

    /// <summary>
    /// job must be set, since the return animation is read from its balance.
    /// </summary>
    private void GoHome() {
        PlayAnimation(job.balance.animRunToHome);
        MoveTo(BuildingWorkCenter._this.GetMovePoint);
        moveToHome = true;
    }

    protected override void MoveFinished() {
        base.MoveFinished();
        if (moveToJob) {
            
            StopInPointJop();
            moveToJob = false;
        }
        // A walk-past arrival calls GoHome, which sets moveToHome, so !walkPast stops this same
        // callback from treating the worker as already home.
        if (moveToHome && !walkPast) {
            StopInPointHouse();
        }

        // Cleared after both checks, so the next arrival, the trip home, ends normally.
        walkPast = false;
    }

    private void StopInPointJop() {
        // On a walk-past arrival the worker turns for home. Cargo it carries is credited right
        // here and cleared, so StopInPointHouse will not credit it a second time.
        if (walkPast) {
            GoHome();

            if (isCargo) {
                job.balance.BarterInc();
                isCargo = false;
                isJob = false;

                // The floating goods effect appears only when the barter has exactly one goods
                // type. It is placed 0.3 units left of and 0.3 units above the worker.
                if (job.balance.barterGoods.Length == 1) {
                    FXGoodsAdd.Add(job.balance.barterGoods[0], job.balance.barterCount[0], 
                                    _transform.position -new Vector3(0.3f, -0.3f, 0));
                }
            }
        } else {
            // Work begins by telling the job. The balance rotation, then the job's fixed rotation,
            // then facing the job centre are applied in order, so a later one overrides an earlier
            // one.
            PlayAnimation(job.balance.animWorking);
            job.WorkerStartJob(this);

            if (job.balance.rotateInPoint) {
                _transform.eulerAngles = new Vector3(_transform.eulerAngles.x, job.balance.rotateInPointY, _transform.eulerAngles.z);
            }

            if (job.rotateOnPointIs) {
                _transform.eulerAngles = new Vector3(_transform.eulerAngles.x, job.rotateOnPointY, _transform.eulerAngles.z);
            }

            if (job.rotateOnCenter) {
                float newRotation = Mathf.Atan2(job.GetPos.x - _transform.position.x,
                                                        job.GetPos.z - _transform.position.z) * Mathf.Rad2Deg;
                _transform.eulerAngles = new Vector3(_transform.eulerAngles.x, newRotation, _transform.eulerAngles.z);
            }

            if (job.balance.setInPoint) {
                // Snaps to the job's inMove x and z at height 0.
                _transform.position = new Vector3(job.inMove.position.x, 0, job.inMove.position.z);
            }
        }
    }

    private void StopInPointHouse() {
        PlayAnimation(WorkerAnimation.None);
        Show = false;
        Ico = false;
        if (isCargo) {
            // Cargo from a normal trip is credited here, on arrival home.
            job.balance.BarterInc();
            if (job.balance.barterGoods.Length == 1) {
                FXGoodsAdd.Add(job.balance.barterGoods[0], job.balance.barterCount[0],
                                _transform.position - new Vector3(0.3f, -0.3f, 0));
            }
        }
        Clear();
        // buildingWorkCenter must have been set through SetBuildingWorkCenter before any worker
        // gets home.
        buildingWorkCenter.UpdateCounWorkers();
    }

    public bool MoveToJob(Job j) {
        return MoveToJob(j, j.balance.animRunToJo, false);
    }

    /// <summary>
    /// A normal trip clears the worker's state first and takes the job only if a full path is
    /// found, so on failure job is left null. A walk-past trip keeps the current job and flags.
    /// Returns false when no full path exists; MoveUnit then calls NoPath and the worker stays
    /// hidden.
    /// </summary>
    public bool MoveToJob(Job j, WorkerAnimation anim, bool past) {
        if (!past) Clear();
        walkPast = past;
        bool find = MoveTo(j.GetPointForMove());

        if (find) {
            if (!past) job = j;
            PlayAnimation(anim);
            moveToJob = true;
            isJob = true;
            Show = true;
        }

        return find;
    }

    private bool walkPast = false;
    private BuildingWorkCenter buildingWorkCenter;

    public void JobComlited() {
        // A cargo worker keeps IsJob true until the goods are credited, either at a walk-past
        // point or at home.
        isCargo = job.balance.cargo;
        if (!isCargo) {
            isJob = false;
        }
        GoHome();
    }

    private void Clear() {
        walkPast = false;
        isJob = false;
        moveToHome = false;
        moveToJob = false;
        isCargo = false;
        job = null;
    }

    private void PlayAnimation(WorkerAnimation anim) {
        // The same 2.5 speed drives the worker clip and every prop.
        float speed = 2.5f;
        // The new clip restarts at time 0, so no earlier loops have been consumed.
        animTimeOld = 0;
        
        foreach (WorkerThings wt in things) {
            wt.Activate(anim, speed);
        }
        
        if (anim != WorkerAnimation.None) {
            string strAnim = anim.ToString();
            animKey = strAnim;
            animation[strAnim].time = 0;
            animation[strAnim].speed = speed;
            animation.Play(strAnim);
        } else {
            animation.Stop();
        }
    }

    /// <summary>
    /// Returns the time within the current loop, since the clip's time keeps growing as it loops.
    /// With a 1 s clip, time 2.3 and animTimeOld 1 give 1.3. That moves animTimeOld to 2 and
    /// returns 0, and a call at 2.31 then returns 0.31. Only one length is added per call.
    /// </summary>
    public float GetAnimTime() {
        if (animation.isPlaying) {
            float time = animation[animKey].time - animTimeOld;
            if (time >= animation[animKey].length) {
                animTimeOld += animation[animKey].length;
                time = 0;
            }
            return time;
        }
        return 0;
    }

    public bool IsPathToJob(Job j) {
        // Uses MoveUnit's separate query path, so checking a job does not disturb a trip in
        // progress.
        return IsPathToV3(j.GetPointForMove());
    }

    public void SetBuildingWorkCenter(BuildingWorkCenter center) {
        buildingWorkCenter = center;
    }
}
