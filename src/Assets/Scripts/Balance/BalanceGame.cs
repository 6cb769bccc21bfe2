/*
 * Holds inspector-set timing values: the rent cycle's timeline and random wait range, and the
 * bizon appearance delay range.
 */
using UnityEngine;

public class BalanceGame : MonoBehaviour {

    public float _rentTimeLine;
	public float _rentMinRndTimeToMove;
	public float _rentMaxRndTimeToMove;

    public float _timerToShowBizonFrom;
    public float _timerToShowBizonTo;
}
