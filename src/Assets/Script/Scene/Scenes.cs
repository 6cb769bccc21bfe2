/*
 * Scene names and level flow. Level scenes are named "Level" plus a number. GetNomberLevel reads
 * that number back, NextLevelScene picks the following scene, and SaveDataLevel records
 * completion, unlocks, fast finishes and score records in Profile.
 */
using UnityEngine;

public class Scenes  {
    public static bool DEMO_MODE = false;

    public static int DEMO_COUNT_LEVEL = 10;

    public static string NameMenu = "Menu";
    public static string NameHistory = "History";
    public static string NameFinalFirst = "FinalFirst";
    public static string NameFinalMaxEnd = "FinalMaxEnd";
    public static string NameSelectLevel = "SelectLevel";
    public static string NameDemoSpecialScreen = "DemoSpecialScreen";

    /// <summary>
    /// Order of checks: the demo limit goes to the menu, the last level goes to FinalFirst, the
    /// all-fast case goes to FinalMaxEnd once, and anything else goes to the next level.
    /// </summary>
    public static void NextLevelScene() {
        int nomber = Scenes.GetNomberLevel();
        if (DEMO_MODE && nomber >= DEMO_COUNT_LEVEL) {
            ScreenFade.SwitchScene(NameMenu, true);
            return;
        }
        if (nomber == Profile.LEVELS) {
            ScreenFade.SwitchScene(NameFinalFirst, true);
        } else if (!Profile.GetBool(Profile.Keys.FirstShowOverFastHistory, true) && IsFastEndAllLevel()) {
            // The flag is stored before switching, so later calls skip this branch.
            Profile.SetBool(Profile.Keys.FirstShowOverFastHistory, true);
            ScreenFade.SwitchScene(NameFinalMaxEnd, true);
        } else {
            ScreenFade.SwitchScene("Level" + (nomber + 1), true);
        }
    }

    public static void SaveDataLevel() {
        int nomber = Scenes.GetNomberLevel();

        // Line indexes are zero-based, so nomber - 1 is this level and nomber is the next one.
        Profile.SetLineBool(Profile.Keys.LevelEnd, nomber - 1, true);
        if (nomber != Profile.LEVELS && !Profile.GetLineBool(Profile.Keys.LevelOpen)[nomber]) {
            Profile.SetLineBool(Profile.Keys.LevelOpen, nomber, true);
        }

        // Fast finish is recorded for level 1 or outside no-time mode, and only if the timer never
        // reached its red zone.
        if (!Profile.GetBool(Profile.Keys.GameModeNoTime) || nomber == 1) {
            if (!Profile.GetLineBool(Profile.Keys.LevelFastEnd)[nomber - 1] && !GUILevelTimer.GetRedZone()) {
                Profile.SetLineBool(Profile.Keys.LevelFastEnd, nomber - 1, true);
            }
        }

        if (Scores.IsLevelRecord()) {
            Profile.SetLineInt(Profile.Keys.LevelScores, nomber - 1, Scores.GetScoresOnThisLevel());
            Profile.SetInt(Profile.Keys.PlayerScores, Scores.GetGlobalScores());
        }
    }

    public static bool IsFastEndAllLevel() {
        bool[] listFast = Profile.GetLineBool(Profile.Keys.LevelFastEnd);
        int countUse = 0;
        foreach (bool b in listFast) {
            if (b) {
                countUse++;
            }
        }

        // True when the count of fast-finished levels reaches Profile.LEVELS.
        if (countUse >= Profile.LEVELS) {
            return true;
        } else {
            return false;
        }
    }
    
    /// <summary>
    /// Skips the first five characters. For example, "Level12" gives "12" and 12. A name with no
    /// number after them, such as "Menu", makes int.Parse throw.
    /// </summary>
    public static int GetNomberLevel() {
        string name = Application.loadedLevelName;
        string value = string.Empty;
        //Level
        for (int i = 5; i < name.Length; i++) {
            value += name[i];
        }

        return int.Parse(value);
    }
}
