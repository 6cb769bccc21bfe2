/*
 * Runs the end-of-level congratulations panel. After a short delay it reveals counting-up score
 * counters, a record badge, confetti and, in timed play outside the red zone, a shrinking star
 * with fireworks. Activate loads the panel and sets the mode and delay before Start runs. Start
 * finishes the level, reads the previous level score, saves, and keeps the panel hidden. Update
 * waits out the delay and then sets Show, which drives most of the visible state, before animating
 * counters and the star. The continue button hides the panel and loads the next level scene.
 */
using UnityEngine;

public class GUICongratulations : MonoBehaviour 
{
    #region vars
    /// <summary>
    /// Seconds between Activate and the panel becoming visible.
    /// </summary>
    private const float TIMER_TO_SHOW = 2f;

    public MGUIButton              button;
    public MGUINumberCollectionLine[]
                                   numbers;
    public Renderer[]              text;
    public Renderer[]              rendersHideOnEasy;
    public Renderer[]              renders;
    public Renderer                renderIsRecord;
    public AudioClip               clipShock;
    public GameObject              fxConfit;
    public bool                    pauseShowing;
    public float                   pauzeShowingTimer;

    public Transform               starTransform;
    public Renderer                starRender;
    public GameObject              prefFxFireworksOnScreen;
   
    private Vector3                starStartSizePan;
    private bool                   starShow;
    private bool                   shock;

    /// <summary>
    /// True when the profile's no-time mode is on; in that mode the fast-game and free-time rows
    /// (indices 2 and 3) stay hidden.
    /// </summary>
    private bool easyMode;
    private bool activate;
    private float[] numberTo;
    /// <summary>
    /// numberTo holds the target for each of the six counters, and numberTic holds the value
    /// currently shown while counting toward it.
    /// </summary>
    private float[] numberTic;
    private GameObject confit;
    private int       oldScore;
    private Transform _transform;
    #endregion

    #region Start Update
    private void Start() 
    {
        ControllerRent._this.FinishedLevel();

        _transform = transform;
        // Centers the panel horizontally, keeping its world y and z as local values.
        _transform.localPosition = new Vector3(0, transform.position.y, transform.position.z);

        numberTo  = new float[6];
        numberTic = new float[6];

        button.eventPushOnButton += Click;

        Show = false;
        // The panel's own scale is stored as the size it returns to after the star's impact jolt;
        // the star starts at double size so it can shrink onto the panel.
        starStartSizePan = _transform.localScale;
        starTransform.localScale = starTransform.localScale * 2f;
        starRender.enabled = false;

        // Read before SaveDataLevel, so oldScore holds the stored level score from before this
        // save, which the record check compares against.
        oldScore = Scores.GetScoresOnLevel (Scenes.GetNomberLevel());
        Scenes.SaveDataLevel();
	}
    private void Click(MGUIButton b)
    {
        Show = false;
        Scenes.NextLevelScene();
    }
	private void Update() 
    {
        if (pauseShowing)
        {
            if ((pauzeShowingTimer -= Time.deltaTime) <= 0)
            {
                Show = true;
                pauseShowing = false;
            }
        }

        if (activate)
        {
            for (int i = 0; i < numberTo.Length; i++)
            {
                // In easy mode the fast-game and free-time counters stay cleared.
                if (easyMode && i >= 2 && i <= 3)
                {
                    continue;
                }

                if (numberTic[i] < numberTo[i])
                {
                    // Lerp never quite reaches the target, but rounding shows the final value once
                    // the gap is under 0.5; for example, at 60 fps each frame closes about 5% of
                    // the gap toward 100.
                    numberTic[i] = Mathf.Lerp(numberTic[i], numberTo[i], 3 * Time.deltaTime);
                    numbers[i].SetNumber(Mathf.RoundToInt(numberTic[i]));
                }
            }
            if (starShow)
            {
                // The star shrinks by 15 scale units per second until its x scale reaches 4, and
                // then Shock runs once because this branch is skipped afterwards; for example,
                // from 10 at 60 fps this takes 24 frames.
                if (starTransform.localScale.x > 4)
                {
                    float t = 15 * Time.deltaTime;
                    starTransform.localScale -= new Vector3(t, t, t); 
                    if (starTransform.localScale.x <= 4f)
                    {
                        Shock();
                    }
                }
                if (shock)
                {
                    _transform.localScale = Vector3.Lerp(_transform.localScale, starStartSizePan, 2 * Time.deltaTime);
                }
            }
        }
	}
    #endregion

    private void Shock()
    {
        // Plays the impact sound and shrinks the panel by 0.1 on each axis, so Update can ease it
        // back to its stored size.
        Sound.Play(clipShock);
        shock = true;
        _transform.localScale = starStartSizePan - new Vector3(0.1f, 0.1f, 0.1f);
    }

	/// <summary>
	/// Setting true fills the counter targets, unblocks the button and shows the panel. Setting
	/// false zeroes the targets, clears the counters, blocks the button and destroys the confetti.
	/// The panel collider follows the same value.
	/// </summary>
	private bool Show
	{
		set 
		{
            activate = value;

            if (value)
            {
                ScanScores();
            }
            else
            {
                CleraScores();
            }
            button.BlockButton = !value;

            foreach (Renderer r in renders)
            {
                r.enabled = value;
            }
            if (!value)
            {
                foreach (MGUINumberCollectionLine i in numbers)
                {
                    i.Clear();
                }
            }
            else
            {
                foreach(MGUINumberCollectionLine i in numbers)
                {
                    i.SetNumber(1);
                }
            }

            // text
            text[0].enabled = text[1].enabled = false;
            // text[0] appears in easy mode or when the timer ended in the red zone; text[1]
            // appears otherwise.
            if (value && easyMode)
            {
                EasyMode();
                text[0].enabled = value;
            }

            if (value && !easyMode)
            {
                text[GUILevelTimer.GetRedZone() ? 0 : 1].enabled = value;

                // The star and the on-screen fireworks appear only for a timed finish outside the
                // red zone; starShow lets Update start shrinking the star.
                if (!GUILevelTimer.GetRedZone())
                {
                    starRender.enabled = true;
                    starShow = true;
                    Instantiate(prefFxFireworksOnScreen);
                }
                else
                {
                    starRender.enabled = false;
                }
            }

            renderIsRecord.enabled = false;
            if (value)
            {
                // The badge shows only when this level's score is strictly higher than the earlier
                // stored score.
                if (Scores.IsLevelRecord(oldScore))
                {
                    renderIsRecord.enabled = true;
                }
            }

            // confit
            if (value)
            {
                confit = (GameObject)Instantiate(fxConfit);
            }
            else
            {
                if (confit != null)
                {
                    Destroy(confit);
                }
            }

            collider.enabled = value;
		}
	}

    private void CleraScores()
    {
        for (int i = 0; i < numberTo.Length; i++)
        {
            numberTo[i]  = 0;
            numberTic[i] = 0;
        }
    }
    private void ScanScores()
    {
        // Index order matches the numbers array: level, free goods, fast game, free time, level
        // total and global. In easy mode the level total leaves out the time bonuses.
        numberTo[0] = Scores.GetScores(ScoresType.Level);
        numberTo[1] = Scores.GetScores(ScoresType.FreeGoods);
        numberTo[2] = Scores.GetScores(ScoresType.FastGame);
        numberTo[3] = Scores.GetScores(ScoresType.FreeTime);
        if (!easyMode)
        {
            numberTo[4] = Scores.GetScores(ScoresType.NewCalcLevel);
        }
        else
        {
            numberTo[4] = Scores.GetScores(ScoresType.NewCalcLevelNoTime);
        }
        numberTo[5] = Scores.GetScores(ScoresType.Global);

        for (int i = 0; i < numberTo.Length; i++)
        {
            numbers[i].SetNumber( Mathf.RoundToInt( numberTic[i]));
        }
    }

    private void EasyMode()
    {
        foreach(Renderer r in rendersHideOnEasy)
        {
            r.enabled = false;
        }
        numbers[2].Clear();
        numbers[3].Clear();
    }

    #region Activate
    public static void Activate()
    {
        // Loads the panel, reads no-time mode from the profile (default true), arms the show delay
        // and calls ControllerMusic.Win.
        GameObject g = MGUIPanelLoader.LoadPanel(MGUIPanels.Congratulations);
        GUICongratulations b = g.GetComponent<GUICongratulations>();
        b.easyMode = Profile.GetBool(Profile.Keys.GameModeNoTime, true);
        b.pauseShowing = true;
        b.pauzeShowingTimer = TIMER_TO_SHOW;
        ControllerMusic.Win();
    }
    #endregion
}
