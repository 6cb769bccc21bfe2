/*
 * Drives the train's departure cycle when the level has rent enabled. After a random wait between
 * the balance's min and max, a timeline counts up to _rentTimeLine, sounding a horn near the end,
 * and then sends the train through GoTrain. GetRate exposes that progress as a 0 to 1 fraction.
 * The cycle halts while the semaphore is under repair and for good once FinishedLevel is called.
 * StartTimer begins the next random wait, and PayRent credits cash.
 */
using UnityEngine;

//аренда за проезд
public class ControllerRent : MonoBehaviour {

    public BalanceGame balance;
    public static ControllerRent _this;

    public AudioClip clipCoins;
    public AudioClip clipTootBig;

    /// <summary>
    /// Seconds elapsed toward departure, compared against balance._rentTimeLine.
    /// </summary>
    private float timeLine = 0;
    private float timerRndToMove = 0;
    /// <summary>
    /// Set once the train has been sent; it halts the timeline until a later random wait ends.
    /// </summary>
    private bool finished = false;
    /// <summary>
    /// True during the random wait before the timeline restarts from zero.
    /// </summary>
    private bool isRndToMove = false;

    private bool isRent = false;
    /// <summary>
    /// Makes the horn play once per cycle; GoTrain resets it.
    /// </summary>
    private bool soundDistance = false;

    private Train train;
    private float rate = 0;

    private bool finishedLevel = false;

    void Awake() {
        _this = this;
    }

    void OnDestroy() {
        _this = null;
    }

    void Start() {
        train = Train.Get();
        isRent = BalanceLevel._this.isRent;
        if (isRent) {
            GenerateRndTimeToMove();
        }
    }

    void Update() {
        if (GUILevelTimer.ClickToStart && isRent && !BalanceLevel._this.SimaphoreRepair && !finishedLevel) {
            if (!finished && !isRndToMove) {
                // With _rentTimeLine at 30, the horn sounds on the first frame at or past 25 s and
                // the train goes at 30 s. A frame that jumps straight past 30 sends the train
                // without the horn.
                if ((timeLine += Time.deltaTime) >= balance._rentTimeLine) {
                    GoTrain();
                } else if (timeLine >= balance._rentTimeLine - 5 && !soundDistance) {
                    soundDistance = true;
                    Sound.Play(clipTootBig);
                }
                // This also runs on the frame GoTrain fires, so rate can reach or pass 1.
                rate = timeLine / balance._rentTimeLine;
            }
            
            // When the random wait ends, the timeline restarts from zero with rate cleared.
            if (isRndToMove) {
                if ((timerRndToMove -= Time.deltaTime) <= 0) {
                    isRndToMove = false;
                    finished = false;
                    rate = 0;
                    timeLine = 0;
                }
            }
        }
    }

    /// <summary>
    /// Places the timeline two seconds short of departure, so the train leaves about two seconds
    /// after the repair, unless finished is already set. Because 2 is under 5, the horn also plays
    /// on the next frame if it has not yet sounded this cycle.
    /// </summary>
    public void EndRepaerSimaphore() {
        BalanceLevel._this.SimaphoreRepair = false;
        timeLine = balance._rentTimeLine - 2;
        rate = timeLine / balance._rentTimeLine;
        isRndToMove = false;
    }

    public static float GetRate { get { return _this.rate; } }

    /// <summary>
    /// With timeLine set to its full length, the train departs on the next Update that passes the
    /// guards, provided no random wait is running and the train was not already sent.
    /// </summary>
    public void ActivateRent() {
        BalanceLevel._this.isRent = true;
        isRent = true;
        timeLine = balance._rentTimeLine;
    }

    public void GoTrain() {
        finished = true;
        soundDistance = false;
        train.Go();
    }

    public bool Stop() {
        return finished;
    }

    public void FinishedLevel() {
        finishedLevel = true;
    }

    public bool IsFinishedLevel() {
        return finishedLevel;
    }

    public void StartTimer() {
        GenerateRndTimeToMove();
    }

    private void GenerateRndTimeToMove() {
        timerRndToMove = Random.Range(balance._rentMinRndTimeToMove, balance._rentMaxRndTimeToMove);
        isRndToMove = true;
        finished = false;
    }

	public void StartMoveTrainOnLevel () {
	}

    /// <summary>
    /// The parameterless GetRentOnLevel passes 1, so this always pays railroad 1's rent.
    /// </summary>
    public void PayRent() {
            Sound.Play(clipCoins);
            Bank.IncGoods(Goods.Cash, BalanceLevel._this.GetRentOnLevel());
    }

    /// <summary>
    /// Finds the component through the object tagged Rent rather than through the static _this.
    /// </summary>
    public static ControllerRent Get() {
        return GameObject.FindGameObjectWithTag("Rent").GetComponent<ControllerRent>();
    }
}
