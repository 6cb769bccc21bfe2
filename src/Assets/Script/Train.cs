/*
 * Moves a train and its wagons along an animated path. Go picks random wagons, plays the direction
 * clip on the engine guide and on every wagon guide (the wagon clips at speed 0), and sets the
 * speed. Each frame, Update checks TrainStopper zones to slow or stop the train and eases the
 * speed toward its target. Moving copies the engine guide's pose onto the train and places each
 * wagon by setting its guide clip to a time behind the engine's. When the engine clip ends, the
 * rent timer starts, the train hides and the stoppers reset.
 */
using UnityEngine;
using System.Collections.Generic;

public class Train : MonoBehaviour {

    public static Train _this;

    /// <summary>
    /// Clips are registered as "Direction0", "Direction1" and so on.
    /// </summary>
    const string CLIP_NAME = "Direction";

    /// <summary>
    /// The cruise speed that is resumed once no stopper applies.
    /// </summary>
    public float speedTrain = 1.5f;

    /// <summary>
    /// Spacing between wagons, measured in clip time.
    /// </summary>
    public float distanceVagon = 0.45f;

    public Transform trDirection;
    public Transform trTrain;
    public Transform[] vagonsDirection;
    public Transform[] vagons;
    /// <summary>
    /// Pool that supplies every wagon slot after the first.
    /// </summary>
    public Transform[] vagonsRnd;
    List<Transform> listVagonForRnd = new List<Transform>();

    public AnimationClip[] clipDirections;

    public ParticleSystem smokeBlack;
    public ParticleSystem smokeWhite;

    public Renderer[] renders;

    public AudioClip[] clipTootSmall;
    public AudioClip[] clipTootWaiting;
    public AudioClip clipStopVapor;
    public AudioClip clipTootBig;

    public AudioClip clipMove;
    public AudioClip clipStoping;

    bool newTrain;

    /// <summary>
    /// Selects which registered direction clip GetClipName returns.
    /// </summary>
    int pachID;

    bool moving;

    ControllerRent rent;

    float speed;

    float slowSpeedTo;
    bool slowSpeed;

    float speedStoping;

    bool fxSmokeBlack;

    float timerStopingSound;

    void Awake() {
        _this = this;
    }

    void OnDestroy() {
        _this = null;
    }

	// Use this for initialization
	void Start () {
        // Each clip is added to the engine guide and to every wagon guide under the same name, so
        // GetClipName resolves on all of them.
        for (int i = 0; i < clipDirections.Length; i++) {
            trDirection.animation.AddClip(clipDirections[i], CLIP_NAME + i);
            for (int j = 0; j < vagonsDirection.Length; j++) {
                vagonsDirection[j].animation.AddClip(clipDirections[i], CLIP_NAME + i);
            }
        }

        rent = ControllerRent.Get();

        stopers = TrainStopper.GetList();

        this.Show = false;
	}

    TrainStopper[] stopers;
    void Update() {

        bool slow = false;

        if (moving) {
            // Distance is measured on the ground plane with y set to 0. A simaphore stopper ends
            // the loop, so later stoppers are neither checked nor released this frame.
            for (int i = 0; i < stopers.Length; i++) {
                if (Vector3.Distance(stopers[i].GetPosition,
                    new Vector3(trDirection.position.x, 0, trDirection.position.z)) <= stopers[i].radios) {
                    stopers[i].TraunContactOn();
                    if (stopers[i].activate) {
                        stopers[i].SetFirstContact = true;

                        // !slow limits this sound to the first active stopper found this frame.
                        if (stopers[i].playSound && !slow && speed > 1) {
                            Sound.Play(clipStoping, 1f);
                        }

                        if (stopers[i].speedTrain == 0 && speed != 0) {
                            Sound.Play(clipStoping, 1f);
                        }

                        slow = true;
                        SetSpeedSlow(stopers[i].speedTrain);
                        speedStoping = stopers[i].speedStoping;

                        if (stopers[i].simaphore) {
                            break;
                        }
                    }
                } else {
                    stopers[i].TraunContactOff();
                }
            }

            // While stopped and the level is unfinished, a waiting toot plays every random 3 to 10
            // seconds.
            if (speed == 0 && !ControllerRent._this.IsFinishedLevel()) {
                if ((timerStopingSound -= Time.deltaTime) <= 0) {
                    timerStopingSound = Random.Range(3f, 10f);
                    Sound.Play(clipTootWaiting);
                }
            }

            // No stopper applied this frame, so the train returns to speedTrain at rate 2, with
            // start sounds if it was standing still.
            if (!slow) {
                if (slowSpeedTo != speedTrain) {
                    if (speed == 0) {
                        Sound.Play(clipMove);
                        Sound.Play(clipTootSmall);
                    }
                    speedStoping = 2f;
                    this.SetSpeedSlow();
                }
            }
        }

        // For example, speed 1.5, target 0, rate 1 and dt 0.02 give 1.47. The value snaps to the
        // target once it is within 0.1.
        if (slowSpeed) {
            SetSpeed(Mathf.Lerp(speed, slowSpeedTo, speedStoping * Time.deltaTime));
            float dis = speed - slowSpeedTo;
            if (dis < 0) dis *= -1f;
            if (dis < .1f) {
                SetSpeed(slowSpeedTo);
                slowSpeed = false;
            }
        }

        Moving();

    }


    void Moving() {       
        if (moving) {

            // The engine clip's time drives every wagon.
            float nowTrianTime = trDirection.animation[GetClipName()].time;

            trTrain.position = new Vector3(trDirection.position.x, 0, trDirection.position.z);
            trTrain.rotation = trDirection.rotation;

            // For example, with spacing 0.45 and engine time 2.0, the wagons sit at 1.55, 1.10 and
            // 0.60; the extra 0.05 is added after the second wagon.
            float nowTimeDirVagon = nowTrianTime - distanceVagon;

            for (int i = 0; i < vagons.Length; i++) {

                // Wagons whose time is still negative stay parked where TrainResetPosition left
                // them.
                if (nowTimeDirVagon >= 0) {
                    vagonsDirection[i].animation[GetClipName()].time = nowTimeDirVagon;
                    vagons[i].position = new Vector3(vagonsDirection[i].position.x, 0, vagonsDirection[i].position.z);
                    vagons[i].rotation = vagonsDirection[i].rotation;

                    if (i == 1) {
                        nowTimeDirVagon -= 0.05f;
                    }

                    nowTimeDirVagon -= distanceVagon;
                }
            }
            FxSmoke();

            // The trip ends when the engine clip stops playing.
            if (!trDirection.animation.isPlaying) {
                rent.StartTimer();
                smokeBlack.Stop();
                smokeWhite.Stop();
                moving = false;
                this.Show = false;

                for (int i = 0; i < stopers.Length; i++) {
                    stopers[i].SetFirstContact = false;
                }
            }
        }
    }

    public void PlaySoundGo() {
        Sound.Play(clipMove);
        Sound.Play(clipTootSmall);
    }

    void TrainResetPosition() {
        // Parks the train off-view at x -100 and rewinds every guide clip.
        trTrain.position = new Vector3(-100f, 0, 0);
        trDirection.animation[GetClipName()].time = 0;

        for (int i = 0; i < vagons.Length; i++) {
            vagons[i].position = new Vector3(-100f, 0, 0);
            vagonsDirection[i].animation[GetClipName()].time = 0;
        }

        smokeBlack.Clear(true);
        smokeWhite.Clear(true);
    }

    void FxSmoke() {
        // Black smoke while moving and white smoke when slow. The vapor sound plays each time the
        // smoke switches to white.
        if (speed > .1f && !smokeBlack.isPlaying) {
            if (smokeWhite.isPlaying)
                smokeWhite.Stop();
            smokeBlack.Play();
        }

        if (speed <= .1f && !smokeWhite.isPlaying) {
            if (smokeBlack.isPlaying)
                smokeBlack.Stop();
            smokeWhite.Play();

            Sound.Play(clipStopVapor);
        }
    }

    /// <summary>
    /// Ignored while already moving. Show true resets positions before the clips start.
    /// </summary>
    public void Go() {
        if (!moving) {
            Sound.Play(clipMove);
            newTrain = true;
            moving = true;
            this.Show = true;

            RandomLastVagon();

            trDirection.animation.Play(GetClipName());
            for (int i = 0; i < vagonsDirection.Length; i++) {
                vagonsDirection[i].animation.Play(GetClipName());

                // Wagon clips do not advance on their own; Moving sets their time.
                vagonsDirection[i].animation[GetClipName()].speed = 0;
            }

            SetSpeed();
        }
    }

    /// <summary>
    /// Slot 0 keeps its wagon. Slots from 1 on get distinct random picks from vagonsRnd, so the
    /// pool needs at least vagons.Length - 1 entries.
    /// </summary>
    void RandomLastVagon() {

        listVagonForRnd.Clear();

        foreach (Transform t in vagonsRnd) {
            listVagonForRnd.Add(t);
        }

        for (int i = 1; i < vagons.Length; i++) {
            vagons[i] = listVagonForRnd[Random.Range(0, listVagonForRnd.Count)];
            listVagonForRnd.Remove(vagons[i]);
        }
        
        // Random.Range with ints excludes 2, so half the time the last wagon's child renderers are
        // hidden.
        if (Random.Range(0, 2) == 0) {
            Transform tr = vagons[vagons.Length - 1];
            for (int i = 0; i < tr.childCount; i++) {
                tr.GetChild(i).renderer.enabled = false;
            }
        }
    }


    public void SimaphoreOpen() {
        Sound.Play(clipMove);
        Sound.Play(clipTootSmall);
    }


    public bool IsMoving() {
        return moving;
    }


    public bool NewTrain {
        get {
            return newTrain;
        }
        set {
            newTrain = value;
        }
    }

    public void SetSpeed() {
        SetSpeed(speedTrain);
    }
    /// <summary>
    /// The engine guide runs at s, the train's "Moving" animation at twice s, and each wagon's
    /// "Take 001" at s.
    /// </summary>
    public void SetSpeed(float s) {
        speed = s;
        trDirection.animation[GetClipName()].speed = s;
        trTrain.animation["Moving"].speed = s * 2;
        for (int i = 0; i < vagons.Length; i++) {
            vagons[i].animation["Take 001"].speed = s;
        }
    }

    public void SetSpeedSlow() {
        SetSpeedSlow(speedTrain);
    }
    /// <summary>
    /// Only sets the target. Update performs the easing.
    /// </summary>
    public void SetSpeedSlow(float to) {
        slowSpeed = true;
        slowSpeedTo = to;
    }

    string GetClipName() {
        return CLIP_NAME + pachID;
    }

    public static Train Get() {
        return GameObject.FindGameObjectWithTag("Train").GetComponent<Train>();
    }

    /// <summary>
    /// Write-only. Showing also resets positions.
    /// </summary>
    public bool Show {
        set {
            if (value) {
                this.TrainResetPosition();
            }

            foreach (Renderer r in renders) {
                r.enabled = value;
            }
        }
    }
}
