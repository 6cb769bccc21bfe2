// The rules the scenes rest on: Profile's lines, the saving of a finished level and the scene
// after it, the score sums, ScreenFade's switch.
using System;
using UnityEngine;
using Xunit;
using static Helpers;

public class RulesTests : HostTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this reset runs before every one.
    /// </summary>
    public RulesTests()
    {
        TimePause.Pause = false;   // a game static another run may have left on
        Host.Reset(prefs);
    }

    // A bare scene of that name holding what the rules read: ScreenFade and Scores.
    static void Scene(string name)
    {
        Application.sceneBuilders[name] = () =>
        {
            GameHelpers.Fade(false);
            Make("Scores").AddComponent<Scores>().num = GameHelpers.NumberLine("ScoresNumber", null, V(0, 0, 0));
        };
        Application.LoadLevel(name);
        Application.sceneBuilders.Remove(name);   // the host's table comes back at the next reset
        Application.RunFrame();   // Start
    }

    [Fact]
    public void ProfileLinesHoldOneValuePerLevelAndSurviveARestart()
    {
        bool[] open = Profile.GetLineBool(Profile.Keys.LevelOpen);
        Assert.Equal(40, open.Length);
        Assert.True(open[0]);   // level 1 is open for a new player
        // Only the first level starts open.
        Assert.DoesNotContain(true, open[1..]);
        Assert.DoesNotContain(true, Profile.GetLineBool(Profile.Keys.LevelEnd));

        Profile.SetLineBool(Profile.Keys.LevelEnd, 3, true);
        Profile.SetLineInt(Profile.Keys.LevelScores, 39, 7);
        Profile.SetBool(Profile.Keys.GameModeNoTime, true);
        PlayerPrefs.Save();
        PlayerPrefs.filePath = prefs;   // read back from the file

        bool[] end = Profile.GetLineBool(Profile.Keys.LevelEnd);
        Assert.True(end[3]);
        Assert.Single(Array.FindAll(end, b => b));
        Assert.Equal(7, Profile.GetLineInt(Profile.Keys.LevelScores, true)[39]);
        Assert.True(Profile.GetBool(Profile.Keys.GameModeNoTime, true));
        Assert.True(Profile.GetBool(Profile.Keys.GameModeNoTime));
    }

    [Fact]
    public void SaveDataLevelMarksTheLevelOpensTheNextAndKeepsTheRecord()
    {
        Profile.SetLineInt(Profile.Keys.LevelScores, 0, 100);
        Scene("Level5");
        Scores.AddOnLevel(30);   // + 100 fast game + 100 free time
        Scenes.SaveDataLevel();
        // Level names count from 1 and the lines from 0, so Level5 marks index 4 and opens index
        // 5.
        Assert.True(Profile.GetLineBool(Profile.Keys.LevelEnd)[4]);
        Assert.True(Profile.GetLineBool(Profile.Keys.LevelOpen)[5]);
        Assert.True(Profile.GetLineBool(Profile.Keys.LevelFastEnd)[4]);
        Assert.Equal(230, Scores.GetScoresOnLevel(5));
        // 330 is level 1's stored 100 plus the new 230 for level 5.
        Assert.Equal(330, Profile.GetInt(Profile.Keys.PlayerScores));

        Scene("Level5");   // a lower score is no record
        Scores.AddOnLevel(10);
        Scenes.SaveDataLevel();
        // 10 + 200 = 210 stays under the 230 already kept.
        Assert.Equal(230, Scores.GetScoresOnLevel(5));

        Profile.SetBool(Profile.Keys.GameModeNoTime, true);   // no time: no fast end, but on level 1
        Scene("Level6");
        Scenes.SaveDataLevel();
        Assert.False(Profile.GetLineBool(Profile.Keys.LevelFastEnd)[5]);
        Scene("Level1");
        Scenes.SaveDataLevel();
        Assert.True(Profile.GetLineBool(Profile.Keys.LevelFastEnd)[0]);

        Scene("Level40");   // the last level opens none
        Scenes.SaveDataLevel();
        Assert.True(Profile.GetLineBool(Profile.Keys.LevelEnd)[39]);
    }

    [Fact]
    public void NextLevelSceneLeadsToTheNextLevelOrAFinal()
    {
        Scene("Level5");
        Scenes.NextLevelScene();
        Wait(1);
        Assert.Equal("Loading", Application.loadedLevelName);
        Assert.Equal("Level6", Loading.Level);

        Scene("Level40");
        Scenes.NextLevelScene();
        Wait(1);
        Assert.Equal("FinalFirst", Loading.Level);

        for (int i = 0; i < 40; i++) Profile.SetLineBool(Profile.Keys.LevelFastEnd, i, true);
        Scene("Level7");
        Scenes.NextLevelScene();
        Wait(1);
        Assert.Equal("FinalMaxEnd", Loading.Level);   // shown once
        Assert.True(Profile.GetBool(Profile.Keys.FirstShowOverFastHistory));
        // With the flag now set, the same finish goes on to the next level.
        Scene("Level7");
        Scenes.NextLevelScene();
        Wait(1);
        Assert.Equal("Level8", Loading.Level);
    }

    [Fact]
    public void ScoresSumTheLevelTheFreeGoodsTheFastGameAndTheTimeLeft()
    {
        Profile.SetLineInt(Profile.Keys.LevelScores, 0, 100);
        Profile.SetLineInt(Profile.Keys.LevelScores, 2, 50);
        Scene("Level3");
        Scores.AddOnLevel(30);
        Scores.AddOnLevel(20);
        Bank.GetList[Goods.Wood] = 4;   // 5 a good
        Assert.Equal(50, Scores.GetScores(ScoresType.Level));
        Assert.Equal(20, Scores.GetScores(ScoresType.FreeGoods));
        Assert.Equal(150, Scores.GetGlobalScores());
        // 270 = 50 on the level + 20 for four wood at 5 each + 100 fast game + 100 free time.
        Assert.Equal(270, Scores.GetScoresOnThisLevel());   // + 100 fast game + 100 free time
        // 420 is the 150 of stored records plus this level's 270; the 50 already stored for level
        // 3 is not taken out.
        Assert.Equal(420, Scores.GetScores(ScoresType.NewCalcGlobal));
        Assert.True(Scores.IsLevelRecord());

        Profile.SetBool(Profile.Keys.GameModeNoTime, true);
        Assert.Equal(0, Scores.GetScores(ScoresType.FastGame));
        Assert.Equal(70, Scores.GetScoresOnThisLevel());
        // 220 = the 150 stored plus 70, since with no time both 100 bonuses drop: 50 + 20.
        Assert.Equal(220, Scores.GetScores(ScoresType.NewCalcGlobalNoTime));
        Assert.False(Scores.IsLevelRecord(70));
    }

    [Fact]
    public void ScreenFadeSwitchesOnceTheScreenIsBlackDirectlyOrThroughLoading()
    {
        Scene("Level2");
        ScreenFade.SwitchScene("Menu");
        ScreenFade.SwitchScene("History");   // one switch at a time
        Assert.True(ScreenFade.Playing);
        // The switch lands only at the full second, once the fade is black; halfway through, the
        // old scene is still loaded.
        Wait(0.5f);
        Assert.Equal("Level2", Application.loadedLevelName);
        Wait(0.5f);
        Assert.Equal("Menu", Application.loadedLevelName);

        Scene("Level2");
        ScreenFade.SwitchScene("SelectLevel", true);
        Wait(1);
        Assert.Equal("Loading", Application.loadedLevelName);
        Assert.Equal("SelectLevel", Loading.Level);
    }
}
