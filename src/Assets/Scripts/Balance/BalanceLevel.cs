/*
 * Holds per-level settings that other components read through the static _this, which Awake sets
 * and OnDestroy clears. Components read the rent, bizon, mail box, worker trace and semaphore
 * repair flags this way. On Start it credits the starting goods to the Bank, pairing startGoods
 * and startCount by index.
 */
using UnityEngine;

public class BalanceLevel : MonoBehaviour {

    public static BalanceLevel _this;

    public bool isRent;
    public int rentOfLevelOnRailroad1;
    public int rentOfLevelOnRailroad2;
	public bool isTimer = true;
    public int officeMaxLevel = 1;
    public float timer;


    public Goods[] startGoods;
    public int[] startCount;

	public int countMailBox;
	public float timerToShowMailBox;

    public bool SimaphoreRepair;

    public bool isBizon;

    public bool isWorkerTrace;

	void Awake () {
        _this = this;
	}

    void OnDestroy() {
        _this = null;
    }

	void Start () {
        // The loop is bounded by startCount, so startGoods needs at least as many entries.
        for (int i = 0; i < startCount.Length; i++) {
            Bank.IncGoods(startGoods[i], startCount[i]);
        }
	}

    public int GetRentOnLevel() {
        return GetRentOnLevel(1);
    }

    /// <summary>
    /// Any path other than 1 falls to railroad 2, so path 0 or 3 both return
    /// rentOfLevelOnRailroad2.
    /// </summary>
    public int GetRentOnLevel(int path) {
        if (path == 1)
            return rentOfLevelOnRailroad1;
        else
            return rentOfLevelOnRailroad2;
    }
}
