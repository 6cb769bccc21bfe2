/*
 * Reveals mail box jobs over time. Each JobMail joins a free list through Actiate. Update runs
 * outside help mode, after play starts and before the level finishes. It counts down and shows one
 * random free box, taking it off the list, while fewer than countMailBox are shown. ToFreeList
 * returns a box and lowers the count, so the count tracks boxes currently shown. ShowInHelp forces
 * one box to show and turns help mode off.
 */
using UnityEngine;
using System.Collections.Generic;

public class ControllerJobMail : MonoBehaviour {

    public bool helpMode = false;

    private float timerToShow;
    private bool activate;

    private static ControllerJobMail _this;

    List<JobMail> listMail = new List<JobMail>();

    private int countShow = 0;

	void Awake () {
        _this = this;
    }

    void OnDestroy() {
        _this = null;
    }

    void Start () {
        // The first box appears after half the usual interval, for example 10 s when
        // timerToShowMailBox is 20.
        timerToShow = BalanceLevel._this.timerToShowMailBox / 2;
    }
	

	void Update () {
        if (!helpMode && GUILevelTimer.ClickToStart && !ControllerRent._this.IsFinishedLevel()
            && countShow < BalanceLevel._this.countMailBox && listMail.Count > 0) {
            if ((timerToShow -= Time.deltaTime) <= 0) {
                int r = Random.Range(0, listMail.Count);
                JobMail job = listMail[r];
                job.Show = true;
                // Taking the box off the list stops it being picked again until ToFreeList adds it
                // back.
                listMail.Remove(job);
                // The float overload of Random.Range includes both ends, so an interval of 20
                // gives a delay from 19 to 22 s.
                timerToShow = Random.Range(BalanceLevel._this.timerToShowMailBox - 1, BalanceLevel._this.timerToShowMailBox + 2);
                countShow++;
            }
        }
	}

    public static void Actiate(JobMail m) {
        _this.listMail.Add(m);
    }

    public static void ToFreeList(JobMail m) {
        _this.listMail.Add(m);
        // Lowering the count lets Update show another box in place of the returned one.
        _this.countShow--;
    }

    public static void ShowInHelp(JobMail mail) {
        _this.helpMode = false;
        _this.listMail.Remove(mail);
        _this.countShow++;
        mail.Show = true;
    }

    public static void HelpModeOff() {
        _this.helpMode = false;
    }
}
