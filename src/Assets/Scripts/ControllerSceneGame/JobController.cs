/*
 * Finds the Job under the pointer and routes hover and click input to it. With a mouse, the job
 * under the cursor is highlighted through PushingOn and PushingOut, and a push clicks it. With
 * touch, a hold of at least 0.3 s previews the job without clicking, and a shorter tap clicks.
 * Help mode can block all job input or narrow it to one job or job type. The static _this is set
 * in Awake and cleared in OnDestroy.
 */
using UnityEngine;

public class JobController : MonoBehaviour {

    public static JobController _this;

    private const float PAUSE_STOPING_CURSOR = 0.3f;
    /// <summary>
    /// Seconds a touch must be held before it counts as a hold preview rather than a tap.
    /// </summary>
    private const float PAUSE_STOPING_TOUCHING = 0.3f;
    
    private Vector3 cursorStopPosition;
    private Vector3 cursorOldPosition;
    private bool cursorStoping = false;
    private float cursorTimeStoping = 0;

    /// <summary>
    /// Job under the mouse on the previous frame, kept so it gets PushingOut when the pointer
    /// leaves it.
    /// </summary>
    private Job oldJob;

    private bool touching = false;
    private float touchingTime = 0;

    private int maskJob;
    private Camera _camera;

    private void OnDestroy() {
        _this = null;
    }

    public void ClearPushing() {
        GUIInfo.Clear();
        if (oldJob != null)
            oldJob.PushingOut();
        oldJob = null;
    }

    void Awake() {
        _this = this;
        // Shifting by the layer index gives a mask with only the Job layer set; for layer 8 that
        // is 256.
        maskJob = 1 << LayerMask.NameToLayer("Job");
        _camera = Camera.main;
    }

    void Update() {
        // While help blocks job clicks, neither input path runs, so the hover state stays as it
        // was.
        if (!HelpController.IsBlockClickOnJob()) {
            if (!ControllerInput.TouchMode) {
                InputMouse();
            }
            if (ControllerInput.TouchMode) {
                InputTouch();
            }
        }
    }

    private void InputMouse() {
        Job job = GetJobInPoint();
        if (job == null) {
            GUIInfo.Clear();
        }
        // When the pointer leaves a job or moves to another, the old job is notified before the
        // new one is highlighted.
        if (oldJob != null && job != oldJob) {
            oldJob.PushingOut();
        }
        oldJob = job;

        PushingOJob(job);

        // Clicks count only once GUILevelTimer.ClickToStart is set, and the ray is cast again here
        // rather than reusing job.
        if (ControllerInput.Push && GUILevelTimer.ClickToStart) {
            CliclOnJob(GetJobInPoint());
        }
    }

    Job jobPush;

    /// <summary>
    /// Time held is counted while pushing. Crossing the threshold locks in the job under the touch
    /// as jobPush and highlights it, and the touch then follows the hold path below instead of the
    /// tap path.
    /// </summary>
    private void InputTouch() {
        if (!touching) {
            if (ControllerInput.Pushing) {
                touchingTime += Time.deltaTime;
                // The threshold is 0.3 s, which at 60 fps is about 18 frames of holding.
                if (touchingTime >= PAUSE_STOPING_TOUCHING) {
                    touching = true;
                    jobPush = GetJobInPoint();
                    PushingOJob(jobPush);
                }
            }
        }

        if (!touching) {
            // A release before the hold threshold is a tap, which clicks the job under the touch
            // and restarts the hold count.
            if (ControllerInput.PushEnd) {
                CliclOnJob(GetJobInPoint());
                touchingTime = 0;
            }
        } else {
            // A hold ends on release: the previewed job's pointer is hidden and the info cleared,
            // with no click.
            if (!ControllerInput.Pushing || ControllerInput.PushEnd) {
                if (jobPush != null) {
                    jobPush.ShowPointer(false, false);
                }
                touching = false;
                touchingTime = 0;
                jobPush = null;
                GUIInfo.Clear();
            }
        }
    }

    private void PushingOJob(Job job) {
        if (job != null) {
            job.PushingOn();
        }
    }

    private void CliclOnJob(Job job) {
        // If help is waiting for a click on a specific job, clicking that job ends the help step
        // before the job itself is clicked.
        if (HelpController.ClickOnJob() != null) {
            if (HelpController.ClickOnJob() == job) {
                HelpElement.EventEndHelpElement();
            }
        }

        if (job != null) {
            job.ClickOn();
        }
    }

    

    /// <summary>
    /// Casts a ray up to 100 units against the Job layer. The hit is then dropped if help waits on
    /// a different job, if the pointer is over MGUI, or if help waits on a different job type, so
    /// null means no clickable job.
    /// </summary>
    private Job GetJobInPoint() {
        Ray ray = _camera.ScreenPointToRay(ControllerInput.Position);

        RaycastHit hit;
        Job job = null;
        if (Physics.Raycast(ray, out hit, 100, maskJob)) {
            job = hit.collider.GetComponent<Job>();
        }

        if (HelpController.ClickOnJob() != null && HelpController.ClickOnJob() != job) {
            job = null;
        }

        if (ControllerInput.IsMGUIContat) {
            job = null;
        }

        if (job != null) {
            if (HelpController.WaitingClickOnJobs != Jobs.None && HelpController.WaitingClickOnJobs != job.typeJob) {
                job = null;
            }
        }

        return job;
    }
}
