/*
 * Per-job tuning read by Worker. It sets whether the worker carries cargo home, which animations
 * play going out, working and returning, and whether the worker is rotated or snapped at the job
 * point. Barter goods and counts come from PriceBarter.
 */
using UnityEngine;

public class BalanceJob : PriceBarter {

    public float timeForJob;

    public bool loopJob;
    public bool hitLoop;
    public float hitLoopMaxTimer;
    public int hitLoopCountToEndJob;
    public float hitTimerPastEnd;

    public bool cargo;
    public bool hideInPoint;

    public WorkerAnimation animRunToJo = WorkerAnimation.run;
    public WorkerAnimation animRunToHome = WorkerAnimation.run;

    public bool rotateInPoint;
    public float rotateInPointY;

    public bool setInPoint;

    public WorkerAnimation animWorking;

    public int scores;

    public bool showTimerWork;
    public float timerWorkingFactory;
}
