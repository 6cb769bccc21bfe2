// The jobs of the scenes from the logo to the level selection, played through the host.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the host with command scripts (load, wait, key, click, screen) and checks the scenes it
/// passes through, from the logos and language question to the menu, the story and final frames,
/// and the level selection. Each Run returns the host's text output; Parts cuts it into the screens
/// taken, and Levels reads off the order of loaded scenes. Save writes progress into the prefs file
/// before a Run, so a test can start the selection or the finals from a chosen state.
/// </summary>
public class MenuTests : HostTests
{
    // The progress saved before the game starts.
    void Save(Action write)
    {
        // Points PlayerPrefs at the tests' prefs file before writing, so the values land in that
        // file rather than another.
        PlayerPrefs.filePath = prefs;
        write();
        // Flushes the written values to the file; before this they are only held in memory.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Collects each scene name in order of loading; for output holding "level: Logo" then "level:
    /// SelectFlag" it gives {"Logo", "SelectFlag"}. Since \w stops at the quote, "unknown scene
    /// 'Level2'" is not matched.
    /// </summary>
    static string[] Levels(string output) { return Regex.Matches(output, "level: (\\w+)").Cast<Match>().Select(m => m.Groups[1].Value).ToArray(); }

    [Fact]
    public void LogosShowInTurnAKeySkipsOneThenTheLanguageQuestion()
    {
        // One second in the first logo shows; Space cuts it short, 1.5 s later the second logo
        // shows, and the final 6.5 s lets the logos run out into the flag question.
        string output = Run("wait 1\nscreen\n---\nkey Space\nwait 1.5\nscreen\nwait 6.5");
        string[] screens = Parts(output);
        Assert.Contains("render Logo mesh=logo material=logo texture=logo1", screens[0]);
        Assert.Contains("render Logo mesh=logo material=logo texture=logo2", screens[1]);   // logo1 lasts 3 s unskipped
        // The flag question waits for a click, so no scene follows it.
        Assert.Equal(new[] { "Logo", "SelectFlag" }, Levels(output));
    }

    [Fact]
    public void FirstStartAsksTheLanguageALaterStartRemembersIt()
    {
        // With no language saved yet, the first run stops at the flags; choosing Russian goes
        // through Loading to the menu.
        string first = Run("wait 12\nscreen\n---\nclick FlagRussian\nwait 5\nscreen");
        string[] screens = Parts(first);
        Assert.Contains("render FlagEnglish", screens[0]);
        Assert.Contains("render FlagRussian", screens[0]);
        Assert.Equal(new[] { "Logo", "SelectFlag", "Loading", "Menu" }, Levels(first));
        Assert.Contains("text SceneMenu/TextWelcome \"Здравствуй, Игрок!\"", screens[1]);

        // This second Run starts from the progress the first one left, so the language is already
        // known.
        string later = Run("wait 14\nscreen");
        Assert.DoesNotContain("render Flag", later);
        // SelectFlag still loads but renders no flag and passes straight on to Loading.
        Assert.Equal(new[] { "Logo", "SelectFlag", "Loading", "Menu" }, Levels(later));
        Assert.Contains("text SceneMenu/TextWelcome \"Здравствуй, Игрок!\"", later);
    }

    [Fact]
    public void MenuButtonsOpenTheirPanelsGameModeThenPlayLeadsToTheStoryThenToTheSelection()
    {
        string output = Run("load Menu\nwait 1\nclick ButtonPlay\nclick ButtonOptions\nclick ButtonProfile\nclick ButtonRecords\nclick ButtonExit\nwait 1\nscreen");
        Assert.Contains("text SceneMenu/TextWelcome \"Welcome, Player!\"", output);
        foreach (string panel in new[] { "SelectGameMode", "Options", "Profile", "Scores", "QuestionExit" })
            Assert.Contains("render " + panel + "(Clone)/panel" + panel, output);
        Assert.Equal(new[] { "Menu" }, Levels(output));   // Play before a game mode is chosen only asks for it

        // Choosing a game mode first lets Play open the story; on a later menu visit Play goes
        // straight to the selection.
        output = Run("load Menu\nwait 1\nclick ButtonGameMode\nclick ButtonPlay\nwait 1\nload Menu\nwait 1\nclick ButtonPlay\nwait 1");
        Assert.Equal(new[] { "Menu", "History", "Menu", "SelectLevel" }, Levels(output));
    }

    [Fact]
    public void StoryFramesMoveOnByKeyAndTimerSkipAndExitWork()
    {
        // Space after 1.5 s moves to the second frame; the last 5 s wait lets that frame's timer
        // end the story.
        string output = Run("load History\nwait 0.5\nscreen\n---\nwait 1\nkey Space\nwait 0.5\nscreen\n---\nwait 5");
        string[] screens = Parts(output);
        Assert.Contains("render HistoryDialog/FaceLeft mesh=faceDirector", screens[0]);
        Assert.DoesNotContain("FaceRight", screens[0]);
        Assert.Contains("render HistoryDialog/FaceRight mesh=faceGirl", screens[1]);
        Assert.Contains("mesh=textHistory2", screens[1]);
        Assert.Equal(new[] { "SelectLevel" }, Levels(screens[2]));   // the second frame's timer, then the end

        // Skip leaves the story at once for the selection, and Exit in a final returns to the
        // menu.
        Assert.Equal(new[] { "History", "SelectLevel" }, Levels(Run("load History\nwait 0.5\nclick ButtonSkip\nwait 1")));
        Assert.Equal(new[] { "FinalFirst", "Menu" }, Levels(Run("load FinalFirst\nwait 0.5\nclick ButtonExit\nwait 1")));
    }

    [Fact]
    public void FinalsEndOnTheSelectionAfterTheExpertFinalWhenEveryLevelWasFast()
    {
        Assert.Equal(new[] { "FinalFirst", "SelectLevel" }, Levels(Run("load FinalFirst\nwait 1.5\nkey Space\nwait 6")));

        // Marks all 40 levels as finished fast, which is what lets the expert final follow the
        // first one.
        Save(() => { for (int i = 0; i < 40; i++) Profile.SetLineBool(Profile.Keys.LevelFastEnd, i, true); });
        string output = Run("load FinalFirst\nwait 1.5\nkey Space\nwait 6\nwait 1.5\nkey Space\nwait 6");
        Assert.Equal(new[] { "FinalFirst", "FinalMaxEnd", "SelectLevel" }, Levels(output));
        Assert.True(Profile.GetBool(Profile.Keys.FirstShowOverFastHistory));
    }

    [Fact]
    public void SelectionShowsEachBookFromTheProgressAndPlayLoadsTheLevelThroughLoading()
    {
        // A first visit: the dialog holds the clicks off until a key ends it.
        string output = Run("load SelectLevel\nwait 0.5\nscreen\n---\nclick Book2\nclick ButtonPlay\nwait 1\nscreen\n---\nkey Space\nwait 0.5\nclick Book2\nwait 0.5\nscreen");
        string[] screens = Parts(output);
        Assert.Contains("render HistoryDialog/FaceLeft mesh=faceDirector", screens[0]);
        // The dialog is still up, so the Book2 click leaves the level number empty and Play loads
        // nothing.
        Assert.Contains("text SceneSelectLevel/LevelInfo/LevelNumber \"\"", screens[1]);
        Assert.Equal(new[] { "SelectLevel" }, Levels(output));
        Assert.DoesNotContain("FaceLeft", screens[2]);
        Assert.Contains("text SceneSelectLevel/LevelInfo/LevelNumber \"2\"", screens[2]);

        // Level indexes count from 0 and the books from 1: index 0 finished fast, 1 finished, 2
        // open but unfinished, 3 locked. The scores 250 + 120 give the total of 370.
        Save(() =>
        {
            Profile.SetBool(Profile.Keys.FirstShowHistorySelectLevel, true);
            Profile.SetLineBool(Profile.Keys.LevelOpen, 1, true);
            Profile.SetLineBool(Profile.Keys.LevelOpen, 2, true);
            Profile.SetLineBool(Profile.Keys.LevelEnd, 0, true);
            Profile.SetLineBool(Profile.Keys.LevelEnd, 1, true);
            Profile.SetLineBool(Profile.Keys.LevelFastEnd, 0, true);
            Profile.SetLineInt(Profile.Keys.LevelScores, 0, 250);
            Profile.SetLineInt(Profile.Keys.LevelScores, 1, 120);
            Profile.SetInt(Profile.Keys.PlayerScores, 370);
        });
        output = Run("load SelectLevel\nwait 1\nscreen\n---\nclick Book1\nwait 0.5\nscreen\n---\nclick Book4\nwait 0.5\nscreen\n---\nclick Book2\nwait 0.5\nclick ButtonPlay\nwait 4");
        screens = Parts(output);
        Assert.DoesNotContain("FaceLeft", screens[0]);
        Assert.Contains("render SceneSelectLevel/Book1 mesh=Book1 material=bookExpert", screens[0]);
        Assert.Contains("render SceneSelectLevel/Book2 mesh=Book2 material=bookEnd", screens[0]);
        Assert.Contains("render SceneSelectLevel/Book3 mesh=Book3 material=bookNotEnd", screens[0]);
        Assert.Contains("render SceneSelectLevel/Book3/Mark", screens[0]);   // the last open book
        Assert.Contains("render SceneSelectLevel/Book4 mesh=Book4 material=bookLocked", screens[0]);

        Assert.Contains("texture=level1", screens[1]);
        Assert.Contains("render SceneSelectLevel/LevelInfo/levelStar", screens[1]);
        Assert.Contains("text SceneSelectLevel/LevelInfo/LevelScores \"250\"", screens[1]);
        Assert.Contains("text SceneSelectLevel/LevelInfo/LevelScoresAll \"370\"", screens[1]);

        Assert.Contains("render SceneSelectLevel/LevelInfo/levelTextLocked", screens[2]);
        Assert.Contains("render SceneSelectLevel/PlayLocked", screens[2]);
        Assert.Contains("texture=locked", screens[2]);
        Assert.Contains("text SceneSelectLevel/LevelInfo/LevelScores \"\"", screens[2]);

        // Play goes through Loading before the level itself.
        Assert.Equal("Loading", Levels(screens[3])[0]);
        Assert.Matches("level: Level2|unknown scene 'Level2'", screens[3]);   // the level's builder is another job's
    }
}
