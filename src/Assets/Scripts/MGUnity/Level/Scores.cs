/*
 * Computes level and global scores from several sources: points gathered during the level,
 * leftover bank goods, timer bonuses and per-level scores stored in the profile. GetScores
 * dispatches on ScoresType, and the NewCalc types add up the basic types. The NoTime variants
 * leave out both timer bonuses. The record checks compare the current level total against the
 * stored score for the level.
 */
using UnityEngine;

public class Scores : MonoBehaviour 
{
    private static int SCORE_FASTGAME    = 100;
	private static int SCORE_FULLTIME    = 100;
	private static int SCORE_GOODS       = 5;

    public MGUINumberCollectionLine num;
    private int scoresOnLevel;

    private static Scores _this;
	private void Awake() 
	{
        _this = this;
    }
    private void OnDestroy()
    {
        _this = null;
    }

    public static void AddOnLevel(int scores)
    {
        // Adds to the running level score and refreshes the on-screen counter; this needs the
        // scene instance to be awake.
        _this.scoresOnLevel += scores;
        _this.num.SetNumber(_this.scoresOnLevel);
    }

    public static int GetScores(ScoresType t)
    {
        // Without a scene instance, Level falls through and returns 0.
        if (_this != null && t == ScoresType.Level)
        {
            return _this.scoresOnLevel;
        }
        if (t == ScoresType.FreeGoods)
        {
            int g = 0;
            // Each bank balance is worth 5 points per unit, and negative balances subtract; for
            // example, 12 Cash and 3 of another goods give 75.
            foreach (int i in Bank.GetList.Values)
            {
                g += i * SCORE_GOODS;
            }
            return g;

        }
        if (t == ScoresType.FastGame)
        {
            // The 100-point bonus needs timed mode and a finish outside the timer's red zone; the
            // no-time flag defaults to true when unset.
            if (!GUILevelTimer.GetRedZone() && !Profile.GetBool(Profile.Keys.GameModeNoTime, true))
            {
                return SCORE_FASTGAME;
            }
            else
            {
                return 0;
            }
        }
        if (t == ScoresType.FreeTime)
        {
            // Scales 100 by one minus the fraction GetFullTimeEnd returns, then truncates; for
            // example, 0.35 gives 65.
            return (int)(SCORE_FULLTIME * (1f - GUILevelTimer.GetFullTimeEnd()));
        }

        if (t == ScoresType.Global)
        {
            int[] l = Profile.GetLineInt(Profile.Keys.LevelScores, true);

            int i = 0;
            foreach (int x in l)
            {
                i += x;
            }
            return i;
        }

        if (t == ScoresType.NewCalcLevel)
        {
            return GetScores(ScoresType.Level) +
                   GetScores(ScoresType.FreeGoods) +
                   GetScores(ScoresType.FastGame) +
                   GetScores(ScoresType.FreeTime);
        }

        if (t == ScoresType.NewCalcGlobal)
        {
            return GetScores(ScoresType.NewCalcLevel) +
                   GetScores(ScoresType.Global);
        }

        if (t == ScoresType.NewCalcLevelNoTime)
        {
            return GetScores(ScoresType.Level) +
                   GetScores(ScoresType.FreeGoods);
        }

        if (t == ScoresType.NewCalcGlobalNoTime)
        {
            return GetScores(ScoresType.NewCalcLevelNoTime) +
                   GetScores(ScoresType.Global);
        }

        return 0;

    }
    public static int GetScoresOnThisLevel()
    {
        int i = 0;

        if (!Profile.GetBool(Profile.Keys.GameModeNoTime, true))
        {
            i = GetScores(ScoresType.NewCalcLevel);
        }
        else
        {
            i = GetScores(ScoresType.NewCalcLevelNoTime);
        }

        return i;
    }
    public static int GetGlobalScores()
    {
        return GetScores(ScoresType.Global);
    }
    public static int GetScoresOnLevel(int l)
    {
        // Levels are numbered from 1, so level l reads stored entry l - 1.
        return Profile.GetLineInt(Profile.Keys.LevelScores, true)[l - 1];
    }

    public static bool IsLevelRecord()
    {
        int old = GetScoresOnLevel(Scenes.GetNomberLevel());
        int s = GetScoresOnThisLevel();
        // A record needs a strictly higher score; an equal score does not count.
        return (old < s) ? true : false;
    }
    public static bool IsLevelRecord(int oldS)
    {
        int s = GetScoresOnThisLevel();
        return (oldS < s) ? true : false;
    }
}
