/*
 * Schedules bizon appearances. Each Bizon registers through the static Add. Update runs while the
 * level enables bizon, the train is stopped, play has started and none is showing. It counts down
 * a random delay between the balance's from and to values, then activates one random bizon. Del,
 * called when a bizon deactivates, clears showing so the next countdown can begin.
 */
using UnityEngine;
using System.Collections.Generic;

public class ControllerJobBizon : MonoBehaviour {

    public BalanceGame balance;

    private float timerToShow;
    private bool showing;
    private Train train;

    private static ControllerJobBizon _this;
    private List<Bizon> listBizon = new List<Bizon>();

    void Awake() {
        _this = this;
    }

    void OnDestroy() {
        _this = null;
    }

    void Start() {
        timerToShow = Random.Range(balance._timerToShowBizonFrom, balance._timerToShowBizonTo);
        train = Train.Get();
    }

    void Update() {
        if (!showing && BalanceLevel._this.isBizon && !train.IsMoving() && GUILevelTimer.ClickToStart && listBizon.Count > 0) {
            if ((timerToShow -= Time.deltaTime) <= 0) {
                showing = true;
                // The int overload of Random.Range excludes its maximum, so r is always a valid
                // index.
                int r = Random.Range(0, listBizon.Count);
                listBizon[r].ActivateBizon = true;
                // The next delay is drawn at activation, but it only counts down after Del clears
                // showing.
                timerToShow = Random.Range(balance._timerToShowBizonFrom, balance._timerToShowBizonTo);
            }
        }
    }

    public static void Add(Bizon b) {
        _this.listBizon.Add(b);
    }

    public static void Del() {
        _this.showing = false;
    }
}
