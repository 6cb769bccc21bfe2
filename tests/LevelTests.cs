// The level (Level1 .. Level40) played through the host: the start and the tutorial, the jobs,
// the train, the bison, the mail, the missions, the timer and the menu; then the rules they
// rest on, driven on the built level: the office's reasons, a multi-order job, the repairs,
// the barter with the train, the rent and the missions' count.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class LevelTests : HostTests
{
    // Level2 (no tutorial), started by a click.
    const string Start = "load Level2\nwait 1\nclick ClickToStart\n";

    // Whether the screen lists the renderer at that path (with that mesh or material).
    static bool Shows(string part, string path, string look = "")
    {
        // The space after the path keeps a longer path with the same start from matching. An empty
        // look matches any line.
        return part.Split('\n').Any(l => l.StartsWith("render " + path + " ") && l.Contains(look));
    }

    // The number a number line shows: its digits' meshes, in order ("" when it shows none).
    static string Number(string part, string line)
    {
        // Each digit is a child digit0, digit1 and so on, whose mesh is named after its digit:
        // digit0 mesh=2 and digit1 mesh=0 read "20". Escaped for the parentheses in names such as
        // GUITimerWork(Clone).
        return string.Concat(Regex.Matches(part, "render " + Regex.Escape(line) + "/digit\\d mesh=(\\d)").Cast<Match>().Select(m => m.Groups[1].Value));
    }
    /// <summary>
    /// For Cash this reads GUIBank/BankCash/BankCashNumber.
    /// </summary>
    static string Banked(string part, string goods) { return Number(part, "GUIBank/Bank" + goods + "/Bank" + goods + "Number"); }

    static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

    // ---------------------------------------------------------------- the jobs, as a player

    [Fact]
    public void AClickStartsTheLevelTheTutorialsStepsOrItsSkipComeFirst()
    {
        // p[0] .. p[4] are the screens between the --- lines, in script order.
        string[] p = Parts(Run("load Level1\nwait 1\nscreen\n---\nclick Tree\nwait 0.5\nhover Stone\nscreen\n---\n"
            + "hover Tree\nscreen\n---\nclick ButtonNextLeft\nwait 0.5\nscreen\n---\nclick ClickToStart\nclick Tree\nwait 1\nscreen"));
        Assert.True(Shows(p[0], "GUICharactersGame/FaceLeft", "faceDirector") && Shows(p[0], "GUICharactersGame/DialogTextLeft", "helpWelcome"));
        Assert.True(Shows(p[0], "GUICharactersGame/ButtonNextLeft") && Shows(p[0], "ButtonSkip") && !Shows(p[0], "ClickToStart"));
        // A click moves the dialog on (a click on a job sends no worker yet): the arrow on the tree.
        Assert.True(Shows(p[1], "GUICharactersGame/DialogTextLeft", "helpTree") && Shows(p[1], "HelpController/HelpArrow/Arrow"));
        Assert.False(Shows(p[1], "Worker1/Worker1Body"));
        Assert.False(Shows(p[1], "Stone/StonePointer"));     // only the tree is pointed at
        Assert.True(Shows(p[2], "Tree/TreePointer") && Shows(p[2], "GUIInfo/InfoPriceJob"));
        Assert.True(Shows(p[3], "ClickToStart"));
        Assert.False(Shows(p[3], "GUICharactersGame/FaceLeft") || Shows(p[3], "HelpController/HelpArrow/Arrow") || Shows(p[3], "ButtonSkip"));
        Assert.True(Shows(p[4], "Worker1/Worker1Body"));
        Assert.False(Shows(p[4], "ClickToStart"));

        p = Parts(Run("load Level1\nwait 1\nclick ButtonSkip\nwait 0.5\nscreen\n---\nclick ClickToStart\nclick Tree\nwait 1\nscreen"));
        Assert.True(Shows(p[0], "ClickToStart"));
        Assert.False(Shows(p[0], "GUICharactersGame/DialogTextLeft") || Shows(p[0], "ButtonSkip"));
        Assert.True(Shows(p[1], "Worker1/Worker1Body"));

        // Without a tutorial the first click (here on a job) only starts the level.
        p = Parts(Run("load Level2\nwait 1\nscreen\n---\nclick Tree\nwait 1\nscreen\n---\nclick Tree\nwait 1\nscreen"));
        Assert.True(Shows(p[0], "ClickToStart") && Shows(p[0], "LevelNumber/LevelNumberDigits/digit0", "mesh=2"));
        Assert.False(Shows(p[1], "ClickToStart") || Shows(p[1], "Worker1/Worker1Body"));
        Assert.True(Shows(p[2], "Worker1/Worker1Body", "mesh=worker"));

        Run("load Level1\nwait 1");   // the tutorial's element is the step shown
        // The same object, not merely an equal one.
        Assert.Same(HelpElements._this.elements[0], Find<HelpController>("HelpController").GetElement);
    }

    [Fact]
    public void HoveringAJobShowsItsPointerAndPriceAndAnOrderItCannotTakeSaysWhyAndCostsNothing()
    {
        string[] p = Parts(Run(Start + "hover StoneBlock\nscreen\n---\nclick StoneBlock\nwait 0.1\nscreen\n---\nhover Tree\nscreen\n---\n"
            + "click Tree\nclick Well\nscreen\n---\nwait 2.5\nhover Office\nhover Well\nscreen"));
        // The stone block costs a wood, which the bank lacks: the warning pointer and the price.
        Assert.True(Shows(p[0], "StoneBlock/StoneBlockPointer", "material=pointerWarning") && Shows(p[0], "GUIInfo/InfoPriceJob"));
        Assert.True(Shows(p[0], "GUIInfo/InfoLinePrice/InfoLinePriceGoods1/InfoLinePriceGoods1Ico", "mesh=wood"));
        Assert.Equal("1", Number(p[0], "GUIInfo/InfoLinePrice/InfoLinePriceGoods1/InfoLinePriceGoods1Number"));
        // Price 1 wood, gain 2.
        Assert.Equal("2", Number(p[0], "GUIInfo/InfoLineGain/InfoLineGainGoods1/InfoLineGainGoods1Number"));
        // Ordered anyway: no goods, the missing wood in red, no worker goes.
        Assert.True(Shows(p[1], "GUIInfo/InfoNoGoods") && Shows(p[1], "GUIInfo/InfoLinePrice/InfoLinePriceTitle", "mesh=titleMissing"));
        Assert.True(Shows(p[1], "GUIInfo/InfoLinePrice/InfoLinePriceGoods1/InfoLinePriceGoods1Number/digit0", "mesh=1 material=numberRed"));
        Assert.True(Shows(p[1], "GUIBank/BankWood/BankWoodNumber/digit0", "material=numberRed"));
        Assert.False(Shows(p[1], "Worker1/Worker1Body"));
        Assert.Equal("1", Number(p[1], "FreeWorkers"));
        // The tree is free and gives five wood.
        Assert.True(Shows(p[2], "Tree/TreePointer", "material=pointerNormal") && Shows(p[2], "GUIInfo/InfoLineGain/InfoLineGainGoods1/InfoLineGainGoods1Ico", "mesh=wood"));
        Assert.Equal("5", Number(p[2], "GUIInfo/InfoLineGain/InfoLineGainGoods1/InfoLineGainGoods1Number"));
        // The only worker is away: the well says so and takes no cash; it says it again later.
        Assert.True(Shows(p[3], "GUIInfo/InfoNoWorkers") && Shows(p[3], "Well/WellPointer", "material=pointerWarning"));
        // Still the starting 20: a refused order takes nothing.
        Assert.Equal("20", Banked(p[3], "Cash"));
        Assert.Equal("0", Number(p[3], "FreeWorkers"));
        Assert.True(Shows(p[4], "GUIInfo/InfoPriceJob") && !Shows(p[4], "GUIInfo/InfoNoWorkers"));
        Assert.Equal("20", Banked(p[4], "Cash"));
    }

    [Fact]
    public void AnOrderedWorkerWalksThereWorksWithHisTimerTheGoodsComeAndHeGoesHome()
    {
        // From the click: walking at 2.5 s, working at 4 s, done at 6.5 s, home by 9.5 s.
        string[] p = Parts(Run(Start + "click Tree\nwait 2.5\nscreen\n---\nwait 1.5\nscreen\n---\nwait 2.5\nscreen\n---\nwait 3\nscreen"));
        Assert.True(Shows(p[0], "Worker1/Worker1Body") && !Shows(p[0], "GUITimerWork(Clone)/TimerWorkLine"));
        Assert.Equal("0", Number(p[0], "FreeWorkers"));
        Assert.True(Shows(p[1], "Worker1/Worker1Axe") && Shows(p[1], "GUITimerWork(Clone)/TimerWorkLine"));
        Assert.Equal("0", Banked(p[1], "Wood"));
        // Done: five wood in the bank and flying up, the tree felled, the scores, he walks home.
        Assert.Equal("5", Banked(p[2], "Wood"));
        Assert.True(Shows(p[2], "FXGoodsAdd(Clone)/Ico", "mesh=wood"));
        Assert.Equal("5", Number(p[2], "FXGoodsAdd(Clone)/Number"));
        Assert.True(Shows(p[2], "Tree/TreeStump") && !Shows(p[2], "Tree/TreeTop") && !Shows(p[2], "GUITimerWork(Clone)/TimerWorkLine"));
        Assert.Equal("10", Number(p[2], "Scores/ScoresDigits"));
        Assert.True(Shows(p[2], "Worker1/Worker1Body") && !Shows(p[2], "Worker1/Worker1Axe"));
        Assert.False(Shows(p[3], "Worker1/Worker1Body"));
        Assert.Equal("1", Number(p[3], "FreeWorkers"));
        // Precision 1: the two z values are equal once rounded to one decimal.
        Assert.Equal(GameObject.Find("Office").transform.position.z, GameObject.Find("Worker1").transform.position.z, 1);
    }

    [Fact]
    public void TheOfficesOrderRaisesItsLevelAndWorkersUpToTheLevelsMaximum()
    {
        // p[1] follows the office's order and 5 s; p[2] follows a refused second order.
        string[] p = Parts(Run(Start + "hover Office\nscreen\n---\nclick Office\nwait 5\nhover Tree\nhover Office\nscreen\n---\n"
            + "click Office\nclick Tree\nclick Stone\nwait 1\nscreen"));
        Assert.True(Shows(p[0], "GUIInfo/InfoOffice") && Shows(p[0], "GUIInfo/InfoDescription", "mesh=aboutOfficeUpgrade1"));
        Assert.Equal("10", Number(p[0], "GUIInfo/InfoLinePrice/InfoLinePriceGoods1/InfoLinePriceGoods1Number"));
        Assert.Equal("1", Number(p[0], "FreeWorkers"));
        Assert.True(Shows(p[1], "GUIInfo/InfoDescription", "mesh=aboutOfficeMax2") && !Shows(p[1], "Office/OfficePointer"));
        Assert.Equal("2", Number(p[1], "FreeWorkers"));
        // 20 - 10 for the order.
        Assert.Equal("10", Banked(p[1], "Cash"));
        // At its maximum it takes no more orders; both workers go out.
        Assert.Equal("10", Banked(p[2], "Cash"));
        Assert.True(Shows(p[2], "Worker1/Worker1Body") && Shows(p[2], "Worker2/Worker2Body"));
        Assert.Equal("0", Number(p[2], "FreeWorkers"));
    }

    [Fact]
    public void StoneBlockAndWellGiveTheirGoodsAgainThePumpOnceRepairedAndTheFactoryOnceBuiltMakeThemOnTheirOwn()
    {
        string[] p = Parts(Run(Start + "click Office\nwait 4\nclick Stone\nclick Tree\nwait 9\nscreen\n---\n"
            + "click StoneBlock\nclick Well\nwait 8\nscreen\n---\nclick WaterPump\nclick Factory\nwait 8\nscreen\n---\n"
            + "wait 2\nhover StoneBlock\nscreen\n---\nhover Factory\nwait 1\nscreen\n---\nwait 2\nscreen"));
        Assert.Equal(new[] { "3", "5" }, new[] { Banked(p[0], "Stone"), Banked(p[0], "Wood") });
        Assert.True(Shows(p[0], "Stone/StoneRubble") && !Shows(p[0], "Stone/StoneRock"));
        // Cash 20 - 10 (office) - 1 (well) = 9. The stone block turned one wood into two stone.
        Assert.Equal(new[] { "5", "4", "2", "9" }, new[] { Banked(p[1], "Stone"), Banked(p[1], "Wood"), Banked(p[1], "Water"), Banked(p[1], "Cash") });
        // The pump's repair costs two wood and gives two water; the factory is built for eight
        // cash and gives two wood.
        Assert.False(Shows(p[1], "WaterPump/WaterPumpVint"));
        Assert.True(Shows(p[2], "WaterPump/WaterPumpVint"));
        // Wood 4 - 2 (pump) + 2 (factory) = 4, water 2 + 2 = 4, cash 9 - 8 = 1.
        Assert.Equal(new[] { "4", "4", "1" }, new[] { Banked(p[2], "Wood"), Banked(p[2], "Water"), Banked(p[2], "Cash") });
        // The stone block (and the well) wait for another order.
        Assert.True(Shows(p[3], "StoneBlock/StoneBlockPointer", "material=pointerNormal") && Shows(p[3], "GUIInfo/InfoPriceJob"));
        Assert.True(Shows(p[4], "GUIInfo/InfoFactory") && Shows(p[4], "GUIInfo/InfoFactory/InfoFactoryLine"));
        Assert.Equal(new[] { "4", "4" }, new[] { Banked(p[4], "Wood"), Banked(p[4], "Water") });
        // On their own: the factory's two wood (its progress starts again), the pump's two water
        // (the sixth, which the water mission takes).
        Assert.Equal("6", Banked(p[5], "Wood"));
        // Between 0.05 and 0.4: the restarted progress has moved, but not far.
        Assert.InRange(GameObject.Find("InfoFactoryLine").transform.localScale.x, 0.05f, 0.4f);
        Assert.True(Banked(p[5], "Water") == "0" && Shows(p[5], "Mission3/Mission3Done"));
    }

    [Fact]
    public void TheTrainStopsAtTheSemaphoreUntilAWorkerLetsItGoAndTheRentIsPaid()
    {
        string[] p = Parts(Run(Start + "wait 14\nscreen\n---\nwait 5\nscreen\n---\nclick Semaphore\nwait 6\nscreen\n---\nwait 3\nscreen"));
        Assert.True(Shows(p[0], "Train/Locomotive") && Shows(p[0], "Semaphore/SemaphoreLight", "mesh=semaphoreRed"));
        Assert.True(Shows(p[1], "Semaphore/SemaphoreLight", "mesh=semaphoreRed"));
        // Still 20 while the train waits; the rent of 5 comes only after a worker lets it go (25).
        Assert.Equal("20", Banked(p[1], "Cash"));
        Assert.True(Shows(p[2], "Semaphore/SemaphoreLight", "mesh=semaphoreGreen"));
        Assert.Equal("25", Banked(p[3], "Cash"));
        Assert.True(Shows(p[3], "Semaphore/SemaphoreLight", "mesh=semaphoreNormal"));
        Assert.True(GameObject.Find("Locomotive").transform.position.x > -6);   // gone on

        // Where it waited: at the semaphore's stopper, still there 5 s later.
        foreach (float wait in new[] { 14f, 19f })
        {
            Run(Start + "wait " + wait);
            // The same span at 14 s and at 19 s shows that the train stood still.
            Assert.InRange(GameObject.Find("Locomotive").transform.position.x, -8f, -6f);
        }
    }

    [Fact]
    public void TheRepairedWaterTowerServesTheStoppedTrainWithWaterForCashAndTheRepairedStationPaysEachTrain()
    {
        string[] p = Parts(Run(Start + "click Office\nwait 5\nclick Tree\nclick Well\nwait 7\nclick Watertower\nclick Station\nwait 9\nscreen\n---\n"
            + "click Station\nclick Well\nwait 9\nscreen\n---\nclick Semaphore\nwait 9\nhover Watertower\nscreen\n---\n"
            + "click Watertower\nwait 8\nscreen"));
        // The station's repair takes two orders of two wood; the tower's repair costs two water.
        Assert.Equal("1", Number(p[0], "Mission2/Mission2Left"));
        Assert.Equal(new[] { "3", "0" }, new[] { Banked(p[0], "Wood"), Banked(p[0], "Water") });
        Assert.True(Shows(p[1], "Mission2/Mission2Done") && Shows(p[1], "Mission2/Mission2Pixel", "mesh=pixelGreen"));
        Assert.Equal("1", Banked(p[1], "Wood"));
        // Let go at the semaphore (rent 5), the train waits at the tower: its price and gain.
        Assert.Equal(new[] { "19", "2" }, new[] { Banked(p[2], "Cash"), Banked(p[2], "Water") });
        Assert.True(Shows(p[2], "Watertower/WatertowerPointer", "material=pointerNormal"));
        Assert.True(Shows(p[2], "GUIInfo/InfoLinePrice/InfoLinePriceGoods1/InfoLinePriceGoods1Ico", "mesh=water"));
        Assert.Equal("6", Number(p[2], "GUIInfo/InfoLineGain/InfoLineGainGoods1/InfoLineGainGoods1Number"));
        // Served: two water for six cash; going on, it pays five at the station.
        Assert.Equal(new[] { "30", "0" }, new[] { Banked(p[3], "Cash"), Banked(p[3], "Water") });
        Assert.True(GameObject.Find("Locomotive").transform.position.x > 0);
    }

    [Fact]
    public void TheBisonComesOnTheTrackWhenTheLevelAllowsHoldsTheTrainAndAWorkerChasesItAway()
    {
        // The bison is there at 8 s, before the train; the train comes, is let go at 14 s, and is
        // then held by the bison.
        const string held = Start + "wait 8\nscreen\n---\nwait 6\nclick Semaphore\nwait 12\n";
        string[] p = Parts(Run(held + "screen"));
        Assert.True(Shows(p[0], "Bison/BisonBody") && !Shows(p[0], "Train/Locomotive"));
        Assert.True(Shows(p[1], "Bison/BisonBody") && Shows(p[1], "Train/Locomotive"));
        Assert.InRange(GameObject.Find("Locomotive").transform.position.x, 4.5f, 6f);   // at its stopper

        p = Parts(Run(held + "click Bison\nwait 9\nscreen"));
        Assert.False(Shows(p[1], "Bison/BisonBody"));
        // Either gone on past its stopper, or already off the screen.
        Assert.True(GameObject.Find("Locomotive").transform.position.x > 6.5f || !Shows(p[1], "Train/Locomotive"));

        // Level1 never sends the bison, even after 30 s.
        Assert.False(Shows(Run("load Level1\nwait 1\nclick ButtonSkip\nwait 0.5\nclick ClickToStart\nwait 30\nscreen"), "Bison/BisonBody"));
    }

    [Fact]
    public void MailboxesAppearUpToTheLevelsCountAndAWorkerFetchesEach()
    {
        string[] p = Parts(Run(Start + "wait 6\nhover Mailbox1\nscreen\n---\nclick Mailbox1\nwait 4.5\nscreen\n---\nwait 3\nscreen\n---\nwait 8\nscreen"));
        Assert.True(Shows(p[0], "Mailbox1/Mailbox1Box") && !Shows(p[0], "Mailbox2/Mailbox2Box"));
        Assert.True(Shows(p[0], "Mailbox1/Mailbox1Pointer") && Shows(p[0], "GUIInfo/InfoPriceJob"));
        // Fetched: the box is gone; the cash comes with the worker.
        Assert.False(Shows(p[1], "Mailbox1/Mailbox1Box"));
        Assert.Equal("20", Banked(p[1], "Cash"));
        // 23 - 20 = 3 cash for the mail, banked once he is home.
        Assert.Equal("23", Banked(p[2], "Cash"));
        Assert.True(Shows(p[3], "Mailbox2/Mailbox2Box"));

        Run(Start + "wait 60");   // never more than the level's count at once
        Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<JobMail>().Count(m => m.Status == JobStatus.Waiting));
    }

    [Fact]
    public void TheLastMissionOpensCongratulationsWithTheScoresSavesTheProgressAndItsButtonGoesToTheNextLevel()
    {
        string[] p = Parts(Run(Start + "screen\n---\nclick Office\nwait 4\nclick Tree\nclick Stone\nwait 8\nclick Station\nclick Well\nwait 8\nscreen\n---\n"
            + "click Station\nclick Well\nwait 8\nclick Well\nwait 6\nscreen\n---\nwait 3\nscreen\n---\nclick ButtonNextLevel\nwait 6"));
        // Left at the start: two jobs, two station orders, six water.
        Assert.Equal(new[] { "2", "2", "6" }, new[] { Number(p[0], "Mission1/Mission1Left"), Number(p[0], "Mission2/Mission2Left"), Number(p[0], "Mission3/Mission3Left") });
        Assert.True(Shows(p[1], "Mission1/Mission1Done") && !Shows(p[1], "Mission2/Mission2Done"));
        // A done mission shows no number.
        Assert.Equal(new[] { "", "1", "4" }, new[] { Number(p[1], "Mission1/Mission1Left"), Number(p[1], "Mission2/Mission2Left"), Number(p[1], "Mission3/Mission3Left") });
        Assert.True(Shows(p[2], "Mission3/Mission3Done"));
        Assert.Equal("0", Banked(p[2], "Water"));   // the gathered water is handed in
        Assert.False(Shows(p[2], "Congratulations(Clone)/CongratulationsPanel"));
        Assert.True(Shows(p[3], "Congratulations(Clone)/CongratulationsPanel") && Shows(p[3], "Congratulations(Clone)/TextFast"));
        Assert.Equal(Number(p[3], "Scores/ScoresDigits"), Number(p[3], "Congratulations(Clone)/ScoreLevel"));
        Assert.Equal("100", Number(p[3], "Congratulations(Clone)/ScoreFast"));
        // The next level comes through the Loading scene.
        Assert.EndsWith("level: Loading\nlevel: Level3\n", p[4].Replace("\r", ""));
        // Points the test's PlayerPrefs at the file the run saved; setting it drops any values
        // held in memory.
        PlayerPrefs.filePath = prefs;
        // Index = level - 1: level 2 ended, level 3 opened.
        Assert.True(Profile.GetLineBool(Profile.Keys.LevelEnd)[1] && Profile.GetLineBool(Profile.Keys.LevelOpen)[2]);
        Assert.True(Scores.GetScoresOnLevel(2) > 0);
    }

    [Fact]
    public void TheTimerTurnsFromGreenToRedThenTimeIsOverAndTheNoTimeModeHasNoTimer()
    {
        // From the click: green at 104 s, red by 105.5 s, no panel at 149.5 s, time over by 150.5
        // s.
        string[] p = Parts(Run("load Level3\nwait 1\nclick ClickToStart\nwait 104\nscreen\n---\nwait 1.5\nscreen\n---\nwait 44\nscreen\n---\nwait 1\nscreen"));
        Assert.True(Shows(p[0], "Timer/TimerLineGreen") && Shows(p[0], "Timer/TimerMiniGreen") && !Shows(p[0], "Timer/TimerMiniRed"));
        Assert.True(Shows(p[1], "Timer/TimerMiniRed") && !Shows(p[1], "Timer/TimerLineGreen") && !Shows(p[1], "Timer/TimerMiniGreen"));
        Assert.False(Shows(p[2], "TimeOver(Clone)/panelTimeOver"));
        Assert.True(Shows(p[3], "TimeOver(Clone)/panelTimeOver"));
        Assert.False(Shows(p[3], "Timer/NoTimer"));

        PlayerPrefs.filePath = prefs;
        // Written and saved to the file before the run, which reads it.
        Profile.SetBool(Profile.Keys.GameModeNoTime, true);
        PlayerPrefs.Save();
        // 160 s is well past the point where the timed run ended.
        string output = Run("load Level3\nwait 1\nclick ClickToStart\nwait 160\nscreen");
        Assert.True(Shows(output, "Timer/NoTimer") && !Shows(output, "Timer/TimerMiniRed"));
        Assert.False(Shows(output, "TimeOver(Clone)/panelTimeOver"));
    }

    [Fact]
    public void EscapeAndTheMenuButtonOpenTheMenuPanel()
    {
        string[] p = Parts(Run("load Level4\nwait 1\nscreen\n---\nkey Escape\nscreen\n---\nclick ButtonMenu\nscreen"));
        Assert.False(Shows(p[0], "Menu(Clone)/panelMenu"));
        Assert.Single(Regex.Matches(p[1], "render Menu\\(Clone\\)/panelMenu "));
        // Two panels are listed after the button, since the one Escape opened stays.
        Assert.Equal(2, Regex.Matches(p[2], "render Menu\\(Clone\\)/panelMenu ").Count);
    }

    // ---------------------------------------------------------------- the rules, on the built level

    // Level2 built and awake (its Starts run); started (as by the click) unless said.
    void Level(bool start = true)
    {
        // 0.1 s lets the objects' Start methods run.
        Run("load Level2\nwait 0.1");
        if (start) GUILevelTimer.SkipClickToStart();
    }

    [Fact]
    public void TheOfficeAsksForThePriceFirstThenAFreeWorkerAndItsOwnOrderAddsOne()
    {
        Level();
        BuildingWorkCenter office = BuildingWorkCenter._this;
        Job tree = Find<Job>("Tree"), block = Find<Job>("StoneBlock"), well = Find<Job>("Well");
        // None: the tree costs nothing and a worker is free.
        Assert.Equal(BuildingWorkCenter.TypeCommand.None, office.TestWorkerTo(tree));
        Assert.Equal(BuildingWorkCenter.TypeCommand.NoGoods, office.TestWorkerTo(block));   // a wood it lacks
        tree.ClickOn();
        Assert.Equal(JobStatus.WorkerMove, tree.Status);
        Assert.False(office.IsFreeWorker);
        Assert.Equal(BuildingWorkCenter.TypeCommand.NoWorkers, office.TestWorkerTo(well));
        Assert.Equal(BuildingWorkCenter.TypeCommand.NoGoods, office.TestWorkerTo(block));   // the price is asked first
        well.ClickOn();   // refused: nothing paid, it still waits
        Assert.Equal(JobStatus.Waiting, well.Status);
        Assert.Equal(20, Bank.GetValue(Goods.Cash));
        Until(() => tree.Status == JobStatus.Worker, 5);
        Until(() => tree.Status == JobStatus.JobEnd, 4);
        Assert.True(office.IsFreeWorker);   // free again once the job is done, on his way home

        // Its own order (ten cash): level 1 of the level's 2, a second worker, then no more orders.
        Assert.Equal(JobStatus.Waiting, office.Status);
        office.ClickOn();
        // 20 - 10 for the office's order.
        Assert.Equal(10, Bank.GetValue(Goods.Cash));
        Until(() => office.GetLevel == 1, 6);
        Assert.Equal(JobStatus.JobEnd, office.Status);
        office.ClickOn();
        // An order at the maximum takes nothing.
        Assert.Equal(10, Bank.GetValue(Goods.Cash));
        well.ClickOn();
        Find<Job>("Stone").ClickOn();
        Assert.False(office.IsFreeWorker);
        Assert.True(office.workers.All(w => w.IsJob));
    }

    [Fact]
    public void TheStationsRepairTakesItsTwoOrdersOneByOneThenItTradesWithTheTrain()
    {
        Level();
        JobStation station = Find<JobStation>("Station");
        MeshFilter left = GameObject.Find("Mission2Left").transform.GetChild(0).GetComponent<MeshFilter>();
        // 5 wood: two orders of two leave 3, then 1.
        Bank.IncGoods(Goods.Wood, 5);
        Assert.Equal(2, station.GetStadiaOrder);
        station.ClickOn();
        Assert.Equal(3, Bank.GetValue(Goods.Wood));
        Until(() => station.Status == JobStatus.WaitingOrderMultiClick, 10);
        Assert.Equal(1, station.GetStadiaOrder);
        Assert.Equal("1", left.sharedMesh.name);   // its mission shows the orders left
        Assert.False(station.EndRepaer || station.stoper.activate);
        station.ClickOn();
        Assert.Equal(1, Bank.GetValue(Goods.Wood));
        Until(() => station.Status == JobStatus.JobEnd, 10);
        Assert.Equal(0, station.GetStadiaOrder);
        Assert.True(station.EndRepaer && station.stoper.activate);
        Assert.Same(station.balanceStation, station.balance);
        station.ClickOn();   // done: no third order
        Assert.Equal(1, Bank.GetValue(Goods.Wood));

        // Each train touching its stopper pays once.
        int cash = Bank.GetValue(Goods.Cash);
        // Acts as a train touching the stopper; setting false and then true again acts as a second
        // train.
        station.stoper.SetFirstContact = true;
        Wait(1);
        // +5 per train.
        Assert.Equal(cash + 5, Bank.GetValue(Goods.Cash));
        station.stoper.SetFirstContact = false;
        Wait(0.1f);
        station.stoper.SetFirstContact = true;
        Wait(0.1f);
        Assert.Equal(cash + 10, Bank.GetValue(Goods.Cash));
    }

    [Fact]
    public void RepairsArePaidOnceThePumpThenRunsAndTheTowerServesEachStoppedTrainOnce()
    {
        Level();
        JobWaterPump pump = Find<JobWaterPump>("WaterPump");
        JobWatertower tower = Find<JobWatertower>("Watertower");
        // The tower's repair price.
        Bank.IncGoods(Goods.Water, 2);
        Assert.True(pump.repair && tower.repair);
        Assert.False(tower.stopper.activate);   // a broken tower lets the train pass
        tower.ClickOn();   // the repair is its first trade: two water for six cash
        Assert.Equal(0, Bank.GetValue(Goods.Water));
        Until(() => !tower.repair, 12);
        // 20 + 6 for the repair.
        Assert.Equal(26, Bank.GetValue(Goods.Cash));
        Assert.True(tower.stopper.activate);
        Assert.Equal(JobStatus.Waiting, tower.Status);
        Bank.IncGoods(Goods.Water, 2);
        Wait(0.1f);
        tower.ClickOn();   // no train at its stopper
        Assert.Equal(JobStatus.Waiting, tower.Status);

        tower.stopper.SetFirstContact = true;   // a train stops there
        Wait(0.1f);
        tower.ClickOn();
        Assert.Equal(0, Bank.GetValue(Goods.Water));
        Until(() => !tower.stopper.activate, 12);   // served: the train may go
        // 26 + 6 for serving the train.
        Assert.Equal(32, Bank.GetValue(Goods.Cash));
        Assert.Equal(JobStatus.Waiting, tower.Status);
        Bank.IncGoods(Goods.Water, 2);
        tower.ClickOn();   // the same train is served once
        Assert.Equal(JobStatus.Waiting, tower.Status);
        Assert.Equal(2, Bank.GetValue(Goods.Water));
        tower.stopper.SetFirstContact = false;   // it has left: the next train stops again
        Wait(0.1f);
        Assert.True(tower.stopper.activate);

        // The pump: repaired for two wood, then two water every 4 s on its own.
        Bank.IncGoods(Goods.Wood, 2);
        pump.ClickOn();
        Assert.Equal(0, Bank.GetValue(Goods.Wood));
        Until(() => !pump.repair, 12);
        Assert.Equal(JobStatus.JobEnd, pump.Status);
        Assert.Equal(4, Bank.GetValue(Goods.Water));   // its repair gives its first water
        Bank.IncGoods(Goods.Wood, 2);
        pump.ClickOn();   // repaired: no more orders
        Assert.Equal(2, Bank.GetValue(Goods.Wood));
        Wait(4.1f);
        Assert.Equal(0, Bank.GetValue(Goods.Water));   // two more make six, which the water mission takes
    }

    [Fact]
    public void TheRentSendsATrainAfterItsTimeTheSemaphoreHoldsItAndItsWorkerCollectsTheRent()
    {
        Level(false);
        // No bison, so only the semaphore holds the train.
        BalanceLevel._this.isBizon = false;
        ControllerRent rent = ControllerRent._this;
        Train train = Train._this;
        JobSimaphore semaphore = JobSimaphore.Get();
        Wait(20);
        Assert.False(rent.Stop() || train.IsMoving());   // nothing before the start
        GUILevelTimer.SkipClickToStart();
        Wait(8.9f);   // the time line (8 s) after 1 .. 3 s
        Assert.False(rent.Stop());
        // 8.9 + 2.2 = 11.1 s covers the latest start, 8 + 3 = 11 s.
        Until(() => rent.Stop(), 2.2f);
        Wait(0.1f);
        Assert.True(train.IsMoving() && train.NewTrain && semaphore.stopper.activate);
        Assert.False(JobSimaphore.IsTrain);
        Until(() => JobSimaphore.IsTrain, 6);
        semaphore.ClickOn();
        Assert.Equal(JobStatus.WorkerMove, semaphore.Status);
        Until(() => semaphore.Status == JobStatus.Worker, 8);
        Assert.False(semaphore.stopper.activate);   // let go as the worker starts
        Assert.Equal(20, Bank.GetValue(Goods.Cash));
        Until(() => semaphore.Status == JobStatus.Waiting, 3);
        Assert.Equal(25, Bank.GetValue(Goods.Cash));   // the rent on his job's end
        Assert.False(train.NewTrain);
        semaphore.ClickOn();   // paid once per train
        Assert.Equal(JobStatus.Waiting, semaphore.Status);

        // At the end of the track the time line starts again for the next train.
        Until(() => !train.IsMoving(), 20);
        Assert.False(rent.Stop());
        Wait(8.9f);
        Assert.False(rent.Stop());
        Until(() => rent.Stop(), 2.2f);
        Assert.True(train.NewTrain);
    }

    [Fact]
    public void TheMissionsCountDownAndOnlyTheLastOneOpensCongratulationsAndEndsTheLevel()
    {
        Level();
        Assert.Equal(3, Statistic.Instance.countMission);
        // Five is short of the six the water mission takes.
        Bank.IncGoods(Goods.Water, 5);
        Wait(0.1f);
        Assert.Equal(3, Statistic.Instance.countMission);
        Bank.IncGoods(Goods.Water, 3);   // six handed in, the rest stays
        Wait(0.1f);
        Assert.Equal(2, Bank.GetValue(Goods.Water));
        Assert.Equal(2, Statistic.Instance.countMission);

        Job tree = Find<Job>("Tree"), stone = Find<Job>("Stone"), well = Find<Job>("Well");
        well.ClickOn();   // a job no mission names counts nothing
        Until(() => well.Status == JobStatus.Waiting, 8);
        Assert.Equal(2, Statistic.Instance.countMission);
        tree.ClickOn();
        Until(() => tree.Status == JobStatus.JobEnd, 10);
        Assert.Equal(2, Statistic.Instance.countMission);   // one of its two jobs
        stone.ClickOn();
        Until(() => stone.Status == JobStatus.JobEnd, 10);
        // The tree and the stone together finish the first mission.
        Assert.Equal(1, Statistic.Instance.countMission);

        JobStation station = Find<JobStation>("Station");
        station.ClickOn();
        Until(() => station.Status == JobStatus.WaitingOrderMultiClick, 10);
        // One station order is still left, so there is no panel yet.
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<GUICongratulations>());
        station.ClickOn();
        Until(() => station.Status == JobStatus.JobEnd, 10);
        Assert.Equal(0, Statistic.Instance.countMission);
        Wait(0.1f);
        Assert.Single(UnityEngine.Object.FindObjectsOfType<GUICongratulations>());
        Assert.True(ControllerRent._this.IsFinishedLevel());   // no more trains
        float left = GUILevelTimer.GetTimer();
        Wait(1);
        Assert.Equal(left, GUILevelTimer.GetTimer());   // the timer stopped
    }
}
