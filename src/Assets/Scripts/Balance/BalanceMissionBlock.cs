/*
 * Inspector data for one mission block: its jobs, display flags, and optional goods with a count.
 */
using UnityEngine;

public class BalanceMissionBlock : MonoBehaviour {

    public bool activate;
    public Mesh text;

    public Job[] jobs;
    public bool showLeft;
	public bool showStadiaOrderInJob;
    public bool activateGoods;
    public Goods goods;
    public int goodsCount;
}
