/*
 * A Job that, once activated, blocks the train and waits for a worker. The ActivateBizon setter
 * switches the collider, attention icon, renderers, train stopper and job status together. Showing
 * plays a sound and dust, and hiding tells ControllerJobBizon it may schedule another. Each Bizon
 * registers itself in Start, and a worker finishing the job deactivates it.
 */
using UnityEngine;

public class Bizon : Job {

    public Animation animBizon;
    public TrainStopper stopper;
    public AudioClip[] clipBizonShow;
    public AudioClip clipBizonWorker;

    public IcoPingPong icoAttention;

    private bool activate;
    public bool ActivateBizon {
        set {
            collider.enabled = value;
            icoAttention.Play = value;
            activate = value;
            Show = value;
            stopper.activate = value;
            Status = value ? JobStatus.Waiting : JobStatus.None;
            if (value) {
                Sound.Play(clipBizonShow);
                ControllerFx.Add(FxType.Dust, transform.position);
            } else {
                ControllerJobBizon.Del();
            }
        }
    }

    private bool Show {
        set {
            Renderer[] rs = animBizon.GetComponentsInChildren<Renderer>();
            foreach (Renderer r in rs) {
                r.enabled = value;
            }
        }
    }

    protected override void Start() {
        base.Start();
        ActivateBizon = false;
        ControllerJobBizon.Add(this);
    }

    protected override void Update() {
        base.Update();
        if (activate && !animBizon.isPlaying) {
            // The int overload of Random.Range excludes 5, so a clip from stoping1 to stoping4
            // starts whenever the previous one ends.
            animBizon.Play("stoping" + Random.Range(1, 5));
        }
    }

    public override void WorkerStartJob(Worker worker) {
        base.WorkerStartJob(worker);
        Sound.Play(clipBizonWorker);
        Sound.Play(clipBizonShow);
    }

    public override void WorkerEndJob() {
        base.WorkerEndJob();
        ActivateBizon = false;
        ControllerFx.Add(FxType.Dust, transform.position);
    }
}
