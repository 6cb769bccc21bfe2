/*
 * Drives one mission row in the level GUI from the BalanceMission block at blockID. It has two
 * modes that can both be on: finishing a set of jobs, or banking a target amount of goods. Start
 * adds each active mode to the shared Statistic.countMission, subscribes to job-end events and
 * sets the counter. Update watches the bank balance and handles touch release. Each finished mode
 * calls EndMission, which marks the row done; when the shared count reaches zero, it shows the
 * congratulations panel and stops the level timer.
 */
using UnityEngine;

public class MissionBlock : MonoBehaviour 
{
    #region vars
    public int blockID;

    public MGUINumberCollectionLine num;
    public MeshFilter text;
    public MeshFilter pixel;
    public Mesh       pixelGreen;
    public Renderer   renderLeft;

    public  Renderer lineClose;

    public  Renderer[] listRender;
    private int count;

    private int     oldCountGoods = 0;
    public  bool    endMission = false;

    private BalanceMissionBlock balance;

    private MGUIButton button;
    private bool       showinhPointers = false;
	#endregion

	#region Awake Start Update
	private void Awake()
	{
	    button = GetComponent<MGUIButton>();
	}
	private void Start() 
	{
        
        // Needs an object tagged BalanceMission whose block array has an entry at blockID.
        balance = GameObject.FindGameObjectWithTag(Tags.BalanceMission).GetComponent<BalanceMission>().block[blockID];
        Show = false;

        pixel.renderer.enabled = false;

        if (balance.activate)
        {
            Show = balance.activate;
            pixel.renderer.enabled = balance.activate;
            
            // With a cursor, hovering shows job pointers and leaving hides them; in touch mode a
            // push shows them, and Update hides them on release.
            if (!ControllerInput.TouchMode)
            {
                button.eventCursorOnButton += CursorOn;
                button.eventCursorOutButton += CursorOut;
            }
            else
            {
                button.eventPushOnButton   += CursorOn;
            }
            // Each active mode adds one to the level-wide count that EndMission decrements.
            Statistic.Instance.countMission++;

            count = balance.jobs.Length;
            foreach (Job j in balance.jobs) 
            {
                j.eventEndJob += UpdateJob;
            }
            ShowLeft = balance.showLeft;
            if (balance.showLeft)
            {
                SetNumber(balance.jobs.Length);
            }
            // When showStadiaOrderInJob is set, the first job's GetStadiaOrder replaces the job
            // count on the counter.
            if (balance.showStadiaOrderInJob)
            {
                SetNumber(balance.jobs[0].GetStadiaOrder);
            }
            if (balance.text != null)
            {
                SetMeshText(balance.text);
            }
        }

        // режим сбора товаров по количеству
        if (balance.activateGoods)
        {
            Statistic.Instance.countMission++;
            Show = true;
            pixel.renderer.enabled = true;
            ShowLeft = true;
            oldCountGoods = Bank.GetValue(balance.goods);
            // The counter shows how many more goods are needed; for example, a target of 20 with 5
            // banked shows 15.
            SetNumber(balance.goodsCount - oldCountGoods);

            if (balance.text != null)
            {
                SetMeshText(balance.text);
            }
        }
	}

    private void CursorOn(MGUIButton b)
    {
        // The flag keeps repeated events from toggling the pointers again.
        if (showinhPointers) return;
        showinhPointers = true;

        foreach (Job j in balance.jobs)
        {
            if (j.Status != JobStatus.JobEnd)
            {
               j.ShowPointer(true, false);
            }
        }
    }
    private void CursorOut(MGUIButton b)
    {
        if (!showinhPointers) return;
        showinhPointers = false;

        foreach (Job j in balance.jobs)
        {
            j.ShowPointer(false, false);
        }
    }
    private void Update()
    {
        if (ControllerInput.TouchMode && ControllerInput.PushEnd)
        {
            if (showinhPointers)
            {
                CursorOut(null);
            }
        }
        // update goods
        if (!endMission && balance.activateGoods)
        {
            // The counter refreshes only when the bank value has changed, and a surplus never
            // shows a negative number.
            if (oldCountGoods != Bank.GetValue(balance.goods))
            {
                oldCountGoods = Bank.GetValue(balance.goods);
                int n = balance.goodsCount - oldCountGoods;
                if (n >= 0) { SetNumber(n); }
            }

            // Once enough is banked, the target amount is removed from the bank, the mission ends,
            // and goods mode is switched off so it is not paid twice; for example, 25 banked
            // against a target of 20 leaves 5.
            if (Bank.IsGoods(balance.goods, balance.goodsCount))
            {
                Bank.DecGoods(balance.goods, balance.goodsCount);
                EndMission();
                balance.activateGoods = false;
                ControllerFx.Add(FxType.Framework, BuildingWorkCenter._this.GetPos);
            }
        }
    }
    #endregion

    #region MISC
	/// <summary>
	/// In plain mode every job end unsubscribes that job and lowers the remaining count by one. In
	/// stadia mode the count becomes the job's reported stage value, and the job is unsubscribed
	/// once that reaches zero. Either way, a count of zero or less ends the mission with an effect
	/// at the job.
	/// </summary>
	private void UpdateJob(Job j)
	{
		if (!balance.showStadiaOrderInJob)
		{
            j.eventEndJob -= UpdateJob;
			count--;
			SetNumber(count);
		}
		if (balance.showStadiaOrderInJob)
		{
			SetNumber(j.GetStadiaOrder);
			count = j.GetStadiaOrder;
			if (count <= 0)
			{
				j.eventEndJob -= UpdateJob;
			}
		}
		if (count <= 0)
		{
			ControllerFx.Add(FxType.Framework, j.transform.position);
			EndMission();
		}
	}

	private void EndMission()
	{
		Finish();
        Statistic.Instance.countMission--;
		endMission = true;
		// The level finishes once no open missions remain across all blocks.
		if (Statistic.Instance.countMission <= 0)
		{
			FinisedLevel();
		}
	}

    private void FinisedLevel()
    {
        GUICongratulations.Activate();

        GUILevelTimer.StopTimer();
    }

    private void Finish()
	{
	    lineClose.enabled = true;
	    pixel.mesh = pixelGreen;
	    ShowLeft = false;
	}

    private void SetMeshText(Mesh m)
    {
        text.mesh = m;
    }

	private void SetNumber(int i)
	{
		num.SetNumber(i);
	}

	/// <summary>
	/// Only false has an effect: it hides the remaining-count renderer and clears the number, while
	/// true leaves both as they are.
	/// </summary>
	private bool ShowLeft
	{
		set 
		{
			if (!value)
			{
				renderLeft.enabled = value;
                num.Clear();
			}
		}
	}
    private bool Show
    {
        set
        {
            foreach (Renderer r in listRender)
            {
                r.enabled = value;
            }
        }
    }
	#endregion 
}
