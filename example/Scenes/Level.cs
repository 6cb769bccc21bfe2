// The levels Level1 .. Level40: one small layout, the level number taken from the scene name.
// The office with two workers, one job of each kind, the train on a straight track past the
// stoppers of the semaphore, the water tower, the station and the bison; the GUI (bank, info,
// timer, level number, scores, menu button, missions) seen by CameraGUI. Level1 also holds a
// three-step tutorial.
using System;
using UnityEngine;
using static Helpers;
using static GameHelpers;
using static LevelParts;

/// <summary>
/// Builds one scene layout for the names Level1 to Level40 and reads the level number from the
/// loaded scene name. Level 1 differs in two ways: the bison is switched off in its balance
/// settings, and a tutorial is added. Build does all the work in one pass, calling the other
/// methods here once each, except Line, NewWorker, Mail and Attention, which it uses more than
/// once. Some objects are made once and passed to several owners: the goods icon meshes, the dust
/// particles, the worker prefabs and the BalanceGame component. The tree is also handed to the
/// missions and the tutorial.
/// </summary>
public static class Level
{
    /// <summary>
    /// The range form of the attribute expands to 40 names (to - from + 1), and each one maps to
    /// this same Build.
    /// </summary>
    [Scene("Level", 1, 40)]
    static void Build()
    {
        // "Level" is five characters long, so "Level12" gives Substring(5) = "12", which parses to
        // 12. For the attribute's names the suffix is always between 1 and 40.
        int number = int.Parse(Application.loadedLevelName.Substring("Level".Length));
        // The GUI camera is named "CameraGUI", which is the name Host.Point looks up when it aims
        // at GUI-layer objects. The main camera serves every other layer.
        GuiCamera();
        MainCamera();
        Fade();
        Make("TimePause").AddComponent<TimePause>();
        Make("TimerPlaying").AddComponent<TimerPlaying>();
        Make("JobController").AddComponent<JobController>();
        Make("ControllerGameInput").AddComponent<ControllerGameInput>();
        // The menu button has no parent and sits at the top right of the GUI view. It is made by
        // Button on the GUI layer with a collider.
        Make("GUIElementMenu").AddComponent<GUIElementMenu>().button = Button("ButtonMenu", null, V(7, 5.2f, 0));
        // The prefab named "Congratulations" fills the MGUIPanels slot of the same name. Every
        // other slot gets a placeholder panel.
        PanelLoader(Congratulations());

        // BalanceGame and BalanceLevel share one object. The ControllerRent and ControllerJobBizon
        // built later are given this same BalanceGame instance.
        GameObject balance = Make("Balance");
        BalanceGame game = balance.AddComponent<BalanceGame>();
        game._rentTimeLine = 8;
        game._rentMinRndTimeToMove = 1;
        game._rentMaxRndTimeToMove = 3;
        game._timerToShowBizonFrom = 6;
        game._timerToShowBizonTo = 8;
        BalanceLevel level = balance.AddComponent<BalanceLevel>();
        level.isRent = true;
        level.rentOfLevelOnRailroad1 = 5;
        level.officeMaxLevel = 2;
        level.timer = 150;
        // startCount pairs with GoodsKinds by index, so the first kind starts at 20 and every
        // other kind at 0.
        level.startGoods = GoodsKinds;
        level.startCount = new[] { 20, 0, 0, 0 };
        level.countMailBox = 2;
        level.timerToShowMailBox = 10;
        // This is false only for number 1. The bison job itself is still built on every level.
        level.isBizon = number > 1;
        level.isWorkerTrace = true;

        // One set of goods icon meshes is shared by the bank, both info lines and the goods-added
        // effect.
        Mesh[] icons = GoodsMeshes();
        Gui(icons);
        // A single dust particle object is shared as fxDust by the tree, stone and stone block,
        // and as ControllerFx's Dust entry.
        GameObject dust = Particles("Dust");
        ControllerFx fx = Make("ControllerFx").AddComponent<ControllerFx>();
        // listType and listPref pair by index: Framework takes the fireworks prefab and Dust takes
        // the dust object.
        fx.listType = new[] { FxType.Framework, FxType.Dust };
        fx.listPref = new[] { Fireworks(), dust };
        Make("ControllerGamePref").AddComponent<ControllerGamePref>().prefFXGoodsAdd = GoodsFx(icons);

        // The office and its workers, who wait at home (the office's position) for an order.
        BuildingWorkCenter office = NewJob<BuildingWorkCenter>("Office", Jobs.Office, V(0, 0, -3), "Cash 10", "", 2, WorkerAnimation.hammer);
        // The office's look sits on a child object, so the job object itself carries no renderer.
        Look(Make("OfficeHouse", office.gameObject), "office");
        // The office's inMove point is set 1.5 units to its right, before the workers are created
        // from office.GetMovePoint.
        office.inMove.localPosition = V(1.5f, 0, 0);
        // This is a one-digit counter with no parent, placed on the top GUI row at y = 5.2.
        office.numberFreeWorkers = NumberLine("FreeWorkers", null, V(2.3f, 5.2f, 0), 1);
        // These three prefabs are made once and handed to both workers, so the two workers refer
        // to the same prefab objects.
        GameObject timerWork = TimerWork(), ico = Prefab("WorkerIco"), trace = Prefab("WorkerTrace");
        Look(Make("WorkerIcoLook", ico, V(0, 1, 0)), "workerIco");
        // The trace prefab carries its look and its WorkerTrace component on the root itself, not
        // on a child.
        Look(trace, "workerTrace");
        trace.AddComponent<WorkerTrace>();
        office.workers = new[] { NewWorker("Worker1", office, timerWork, ico, trace), NewWorker("Worker2", office, timerWork, ico, trace) };

        // The jobs around the office.
        JobTree tree = NewJob<JobTree>("Tree", Jobs.Trees, V(-5, 0, -1), "", "Wood 5", 3, WorkerAnimation.swingaxe);
        // Only the tree gets these hit-loop settings. The stone keeps the defaults of its balance.
        tree.balance.hitLoop = true;
        tree.balance.hitLoopMaxTimer = 0.8f;
        tree.balance.hitLoopCountToEndJob = 3;
        tree.balance.hitTimerPastEnd = 0.5f;
        // The transform and renderer fields are both taken from the same TreeTop object, and
        // likewise for the shadow.
        tree.plaskTree = Make("TreeTop", tree.gameObject).transform;
        tree.plaskTreeRender = Look(tree.plaskTree.gameObject, "tree");
        // The shadow is lifted 0.01 above the tree's base.
        tree.shadowRender = Look(Make("TreeShadow", tree.gameObject, V(0, 0.01f, 0)), "treeShadow");
        tree.shadow = tree.shadowRender.transform;
        // The tree has one stump, and it starts hidden.
        tree.stumps = new[] { Hidden(Make("TreeStump", tree.gameObject), "stump") };
        tree.soundHit = new[] { NewSound("axe") };
        tree.soundFalling = NewSound("treeFalling");
        tree.fxDust = dust;

        JobStone stone = NewJob<JobStone>("Stone", Jobs.Stone, V(-3, 0, 1.5f), "", "Stone 3", 3, WorkerAnimation.pick);
        // The renderer field and the transform field point at the same StoneRock object.
        stone.plaskTreeRender = Look(Make("StoneRock", stone.gameObject), "stone");
        stone.plask = stone.plaskTreeRender.transform;
        stone.stumps = new[] { Hidden(Make("StoneRubble", stone.gameObject), "rubble") };
        stone.soundHit = new[] { NewSound("pick") };
        stone.fxDust = dust;

        JobStoneMapBlock block = NewJob<JobStoneMapBlock>("StoneBlock", Jobs.Quarry, V(-6.5f, 0, 2.5f), "Wood 1", "Stone 2", 2, WorkerAnimation.stone);
        Look(Make("StoneBlockLook", block.gameObject), "stoneBlock");
        // loopJob is set on the stone block, the well, the semaphore and the water tower. It is
        // not set on the tree, the stone, the pump or the factory.
        block.balance.loopJob = true;
        block.soundHit = new[] { NewSound("pick") };
        block.fxDust = dust;

        JobWell well = NewJob<JobWell>("Well", Jobs.Well, V(3, 0, 1.5f), "Cash 1", "Water 2", 2, WorkerAnimation.water);
        Look(Make("WellLook", well.gameObject), "well");
        well.balance.loopJob = true;
        well.clipWorking = NewSound("well");

        // Broken first: its repair, then water every timerWorkingFactory seconds.
        JobWaterPump pump = NewJob<JobWaterPump>("WaterPump", Jobs.WaterPump, V(5.5f, 0, -1), "Wood 2", "Water 2", 3, WorkerAnimation.hammer);
        Look(Make("WaterPumpLook", pump.gameObject), "waterPump");
        // The pump uses a 4 second working timer, and the factory below uses 5.
        pump.balance.timerWorkingFactory = 4;
        pump.renderVint = Look(Make("WaterPumpVint", pump.gameObject, V(0, 1, 0)), "pumpVint");
        GameObject wheel = Make("WaterPumpWheel", pump.gameObject, V(0.5f, 0.5f, 0));
        pump.meshListAnim = wheel.AddComponent<MeshListAnimation>();
        // The filter starts on a mesh named "pumpWheel1". This is a separate Mesh object from
        // listMeshesFrames[0], because NewMesh makes a new mesh on each call.
        pump.meshListAnim.meshFilter = Look(wheel, "pumpWheel1").GetComponent<MeshFilter>();
        pump.meshListAnim.listMeshesFrames = new[] { NewMesh("pumpWheel1"), NewMesh("pumpWheel2") };
        // The wheel animation alternates between two frame meshes, with a 0.3 pause setting.
        pump.meshListAnim.timerPauseSpeed = 0.3f;
        pump.clipWorking = NewSound("pump");

        // Built once, then makes its goods every timerWorkingFactory seconds.
        JobFactory factory = NewJob<JobFactory>("Factory", Jobs.Sawmill, V(6.5f, 0, 2.5f), "Cash 8", "Wood 2", 3, WorkerAnimation.hammer);
        Look(Make("FactoryLook", factory.gameObject), "factory");
        factory.balance.timerWorkingFactory = 5;

        // Two mailboxes are placed symmetrically at x = ±3, matching countMailBox = 2 above.
        Mail("Mailbox1", V(-3, 0, -5.5f));
        Mail("Mailbox2", V(3, 0, -5.5f));

        // By the track: the semaphore, the water tower, the station (two repair orders), the bison.
        JobSimaphore semaphore = NewJob<JobSimaphore>("Semaphore", Jobs.Simaphore, V(-7, 0, 4.8f), "", "", 2, WorkerAnimation.hammer);
        semaphore.balance.loopJob = true;
        // All four stoppers sit on z = 6, the line of the railroad and of the train's clip.
        // Ordered by x they come semaphore (-7), tower (-2), station (2), bison (6), which is the
        // order the clip from x = -16 to 16 passes them.
        semaphore.stopper = Stopper("SemaphoreStopper", V(-7, 0, 6), 0, true);
        semaphore.plask = Look(Make("SemaphoreLight", semaphore.gameObject, V(0, 2, 0)), "semaphoreNormal").GetComponent<MeshFilter>();
        // colorNormal reuses the very mesh object the light starts with, not a new mesh with the
        // same name.
        semaphore.colorNormal = semaphore.plask.sharedMesh;
        semaphore.colorRad = NewMesh("semaphoreRed");
        semaphore.colorGreen = NewMesh("semaphoreGreen");
        semaphore.clipHitUpdate = NewSound("hammer");
        semaphore.clipEndUpdate = NewSound("repaired");
        // The attention icon floats 2.5 units above the semaphore.
        semaphore.icoAttention = Attention("SemaphoreAttention", semaphore.gameObject);

        JobWatertower tower = NewJob<JobWatertower>("Watertower", Jobs.Watertower, V(-2, 0, 8.5f), "Water 2", "Cash 6", 2, WorkerAnimation.water);
        Look(Make("WatertowerLook", tower.gameObject), "watertower");
        tower.balance.loopJob = true;
        tower.stopper = Stopper("WatertowerStopper", V(-2, 0, 6), 0);

        JobStation station = NewJob<JobStation>("Station", Jobs.Station, V(2, 0, 8.5f), "Wood 2", "", 2, WorkerAnimation.hammer);
        GameObject house = Make("StationHouse", station.gameObject);
        Look(house, "station");
        // The station's order count is 2, which the station block of the missions later refers to.
        station.orders = 2;
        station.stoper = Stopper("StationStopper", V(2, 0, 6), 0.5f);
        // The station has a second balance, on the house child, giving "Cash 5" with no worker
        // animation.
        station.balanceStation = Balance(house, "", "Cash 5", 0, WorkerAnimation.None);
        station.clipCoins = NewSound("coins");
        station.infoIconsPastRepair = NewMesh("icoStationOpen");
        station.infoDescriptionsPastRepair = NewMesh("aboutStationOpen");

        Bizon bison = NewJob<Bizon>("Bison", Jobs.Bizon, V(7.5f, 0, 6), "", "", 2, WorkerAnimation.shovel);
        GameObject bisonBody = Make("BisonBody", bison.gameObject);
        Look(bisonBody, "bison");
        // The bison body gets four clips, named stoping1 to stoping4.
        bison.animBizon = Clips(bisonBody, "stoping1", "stoping2", "stoping3", "stoping4");
        // The bison's stopper is at x = 6 on the track, while the bison stands at 7.5.
        bison.stopper = Stopper("BisonStopper", V(6, 0, 6), 0);
        bison.clipBizonShow = new[] { NewSound("bison") };
        bison.clipBizonWorker = NewSound("shout");
        bison.icoAttention = Attention("BisonAttention", bison.gameObject);

        BuildTrain();
        // The rent controller sits at the origin with tag "Rent" and no layer.
        ControllerRent rent = Make("ControllerRent", null, default, null, "Rent").AddComponent<ControllerRent>();
        rent.balance = game;
        rent.clipCoins = NewSound("coins");
        rent.clipTootBig = NewSound("tootBig");
        Make("ControllerJobBizon").AddComponent<ControllerJobBizon>().balance = game;
        Make("ControllerJobMail").AddComponent<ControllerJobMail>();

        // Tree and stone make up the jobs mission, the station makes up the orders mission, and 6
        // water is the goods mission.
        Missions(new Job[] { tree, stone }, station, Goods.Water, 6);
        Decor();
        // The tree is passed in so that the tutorial's second step can point its arrow at it.
        if (number == 1) Tutorial(tree);
    }

    // The GUI: bank, info panel with its eleven elements, timer and click-to-start, level
    // number, scores.
    static void Gui(Mesh[] icons)
    {
        // Each bank icon is placed at x = ((int)kind - 1) * 1.6 from the bank. For example, a kind
        // with value 1 sits at 0 and value 3 sits at 3.2.
        GUIBank bank = Make("GUIBank", null, V(-7, 5.2f, 0), "GUI").AddComponent<GUIBank>();
        bank.listElements = Array.ConvertAll(GoodsKinds, g => BankIcon("Bank" + g, bank.gameObject, V(((int)g - 1) * 1.6f, 0, 0), icons, g.ToString().ToLower()));

        GameObject g = Make("GUIInfo", null, V(-5, -4.6f, 0), "GUI");
        GUIInfo info = g.AddComponent<GUIInfo>();
        // Each renderer and its MeshFilter come from the same child object made by Look.
        info.icoRender = Look(Make("InfoIco", g, V(-2, 0, 0), "GUI"), "infoIco");
        info.ico = info.icoRender.GetComponent<MeshFilter>();
        info.descriptionRender = Look(Make("InfoDescription", g, V(-1, 0.6f, 0), "GUI"), "infoDescription");
        info.description = info.descriptionRender.GetComponent<MeshFilter>();
        // The background starts on a mesh named infoFon1. This is a separate Mesh from listFon[0],
        // which has the same name.
        info.fonRender = Look(Make("InfoFon", g, V(0, 0, 0.1f), "GUI"), "infoFon1");
        info.fonMeshFilter = info.fonRender.GetComponent<MeshFilter>();
        info.listFon = new[] { NewMesh("infoFon1"), NewMesh("infoFon2") };
        info.arrowRender = Look(Make("InfoArrow", g, V(2.6f, 0, 0), "GUI"), "infoArrow");
        Mesh[] titles = { NewMesh("titlePrice"), NewMesh("titleGain"), NewMesh("titleMissing") };
        // The two icon lines share one titles array. The price line is at the panel's height and
        // the gain line is 0.6 below it.
        GUIInfoElementLineIco[] lines = { Line("InfoLinePrice", g, V(0, 0, 0), titles, icons), Line("InfoLineGain", g, V(0, -0.6f, 0), titles, icons) };

        // The element at GetNames position i is treated as InfoType value i and stored at i - 1.
        // Position 0 is skipped, so the array holds one entry fewer than the enum.
        string[] types = Enum.GetNames(typeof(InfoType));
        info.elements = new GUIInfoElement[types.Length - 1];
        for (int i = 1; i < types.Length; i++)
        {
            // Every element object sits at the same spot, 0.6 above the panel's origin.
            GameObject e = Make("Info" + types[i], g, V(0, 0.6f, 0), "GUI");
            GUIInfoElement element;
            switch ((InfoType)i)
            {
                case InfoType.PriceJob: element = e.AddComponent<GUIInfoPriceJob>(); break;
                // The no-goods element reuses the price line, lines[0].
                case InfoType.NoGoods: element = e.AddComponent<GUIInfoNoGoodsJob>(); ((GUIInfoNoGoodsJob)element).line = lines[0]; break;
                case InfoType.NoWorkers: element = e.AddComponent<GUIInfoNoWorker>(); break;
                case InfoType.Office:
                    GUIInfoOffice office = e.AddComponent<GUIInfoOffice>();
                    office.sdadiaIcons = new[] { NewMesh("icoOffice1"), NewMesh("icoOffice2") };
                    office.stadiaUpdade = new[] { NewMesh("aboutOfficeUpgrade1"), NewMesh("aboutOfficeUpgrade2") };
                    office.stadiaStop = new[] { NewMesh("aboutOfficeMax1"), NewMesh("aboutOfficeMax2") };
                    element = office;
                    break;
                case InfoType.Factory:
                    GUIInfoFactoryJob factory = e.AddComponent<GUIInfoFactoryJob>();
                    factory.lineRender = Look(Make("InfoFactoryLine", e, V(0, -0.6f, 0), "GUI"), "factoryProgress");
                    factory.line = factory.lineRender.transform;
                    element = factory;
                    break;
                // Any InfoType without a case here gets a plain GUIInfoElement.
                default: element = e.AddComponent<GUIInfoElement>(); break;
            }
            // PriceJob gets both lines. This is set after the switch, through a type test.
            if (element is GUIInfoPriceJob price) price.lines = lines;
            // Each element shows one look, named "info" plus its enum name, on its own object.
            element.renders = new[] { Look(e, "info" + types[i]) };
            element.fonID = 1;
            // Only the PriceJob element shows the arrow.
            element.showArrow = i == (int)InfoType.PriceJob;
            // A close time of 2 applies to values from 2 through NoPath. Value 1 and anything
            // after NoPath get 0.
            element.timeToClose = i <= (int)InfoType.NoPath && i > 1 ? 2f : 0f;
            info.elements[i - 1] = element;
        }

        GameObject t = Make("Timer", null, V(-0.5f, 5.2f, 0), "GUI");
        GUILevelTimer timer = t.AddComponent<GUILevelTimer>();
        // The red line is 0.01 behind the green line, so the green one is drawn in front of it.
        timer.lineRed = Look(Make("TimerLineRed", t, V(0, 0, 0.01f), "GUI"), "timerLineRed").transform;
        timer.renderLineGreen = Look(Make("TimerLineGreen", t, V(0, 0, 0), "GUI"), "timerLineGreen");
        timer.lineGreen = timer.renderLineGreen.transform;
        timer.renderMiniLineGreen = Look(Make("TimerMiniGreen", t, V(-1.2f, 0, 0), "GUI"), "timerMiniGreen");
        // The mini red marker and the no-timer marker start hidden, in the same spot as the mini
        // green one.
        timer.renderMiniLineRed = Hidden(Make("TimerMiniRed", t, V(-1.2f, 0, 0), "GUI"), "timerMiniRed");
        timer.renderNoTimer = Hidden(Make("NoTimer", t, V(-1.2f, 0, -0.01f), "GUI"), "noTimer");
        // Click-to-start has no parent and is not a child of the timer. IcoScalePingPong is
        // pointed at the object's own transform.
        GameObject click = Make("ClickToStart", null, V(0, 1, 0), "GUI");
        timer.rClickToStart = Look(click, "clickToStart");
        timer.scaleClickToStrat = click.AddComponent<IcoScalePingPong>();
        timer.scaleClickToStrat._trIco = click.transform;

        GameObject n = Make("LevelNumber", null, V(4, 5.2f, 0), "GUI");
        // The level number has two digits, enough for 40. The score has four.
        n.AddComponent<GUINumberLevel>().num = NumberLine("LevelNumberDigits", n, V(0, 0, 0), 2);
        GameObject s = Make("Scores", null, V(4, 4.4f, 0), "GUI");
        s.AddComponent<Scores>().num = NumberLine("ScoresDigits", s, V(0, 0, 0), 4);
    }

    static GUIInfoElementLineIco Line(string name, GameObject parent, Vector3 position, Mesh[] titles, Mesh[] icons)
    {
        GameObject g = Make(name, parent, position, "GUI");
        GUIInfoElementLineIco line = g.AddComponent<GUIInfoElementLineIco>();
        // The title starts on the "titlePrice" mesh, with material "infoTitle".
        line.titleRender = Look(Make(name + "Title", g, V(0, 0, 0), "GUI"), "titlePrice", "infoTitle");
        line.titleMeshFilter = line.titleRender.GetComponent<MeshFilter>();
        line.listTitleMesh = titles;
        // Two goods icons are placed at x = 1 and x = 2.6. trIcons is the line's own transform,
        // not a separate holder.
        line.icons = new[] { BankIcon(name + "Goods1", g, V(1, 0, 0), icons), BankIcon(name + "Goods2", g, V(2.6f, 0, 0), icons) };
        line.trIcons = g.transform;
        return line;
    }

    // Congratulations: six score lines, the texts (fast or late), the star, confetti and
    // fireworks; its button goes to the next level.
    static GameObject Congratulations()
    {
        GameObject c = Prefab("Congratulations");
        // Prefab takes no layer, so the layer and position are set on the root directly.
        c.layer = LayerMask.NameToLayer("GUI");
        c.transform.position = V(0, 0, -1);
        // A thin 15 by 11 box is centred on the panel's root.
        Box(c, 15, 11, 0.1f);
        GUICongratulations panel = c.AddComponent<GUICongratulations>();
        panel.button = Button("ButtonNextLevel", c, V(0, -3.5f, -0.5f));
        string[] scores = { "ScoreLevel", "ScoreGoods", "ScoreFast", "ScoreTime", "ScoreTotal", "ScoreGlobal" };
        // The six lines are 5 digits wide, each 0.8 lower than the one before. ScoreLevel is at y
        // = 2.5 and ScoreGlobal at -1.5. IndexOf works here because the names are unique.
        panel.numbers = Array.ConvertAll(scores, name => NumberLine(name, c, V(1, 2.5f - Array.IndexOf(scores, name) * 0.8f, -0.2f), 5));
        MeshRenderer fast = Look(Make("LabelFast", c, V(-2, 0.9f, -0.2f), "GUI"), "labelFast");
        MeshRenderer time = Look(Make("LabelTime", c, V(-2, 0.1f, -0.2f), "GUI"), "labelTime");
        panel.renders = new Renderer[] { Look(Make("CongratulationsPanel", c, V(0, 0, -0.1f), "GUI"), "panelCongratulations"), panel.button.GetComponent<Renderer>(), fast, time };
        // The fast and time labels appear both in renders and in rendersHideOnEasy.
        panel.rendersHideOnEasy = new Renderer[] { fast, time };
        // Both texts, done and fast, sit at the same spot at the top of the panel.
        panel.text = new Renderer[] { Look(Make("TextDone", c, V(0, 3.5f, -0.2f), "GUI"), "textDone"), Look(Make("TextFast", c, V(0, 3.5f, -0.2f), "GUI"), "textFast") };
        panel.renderIsRecord = Look(Make("Record", c, V(4, -2, -0.2f), "GUI"), "record");
        panel.starRender = Look(Make("Star", c, V(5, 3, -0.3f), "GUI"), "star");
        panel.starTransform = panel.starRender.transform;
        panel.starTransform.localScale = V(3, 3, 3);
        panel.clipShock = NewSound("shock");
        panel.fxConfit = Particles("Confetti");
        // This on-screen fireworks prefab is separate from the one Fireworks builds. Each makes
        // its own firework particles.
        GameObject onScreen = Prefab("FxFireworksOnScreen");
        FxFireworksOnScreen f = onScreen.AddComponent<FxFireworksOnScreen>();
        f.prefFireworks = Particles("Firework");
        f.clipBoom = new[] { NewSound("boom") };
        panel.prefFxFireworksOnScreen = onScreen;
        return c;
    }

    static GameObject Fireworks()
    {
        // This is the prefab for ControllerFx's Framework entry.
        GameObject g = Prefab("FxFireworks");
        FxFireworks f = g.AddComponent<FxFireworks>();
        f.prefFireworks = Particles("Firework");
        f.clipStart = NewSound("fireworkStart");
        f.clipBoom = new[] { NewSound("boom") };
        return g;
    }

    // A worker at home (the office's position): shadow, body, an axe shown while he chops, an
    // animation per WorkerAnimation.
    static Worker NewWorker(string name, BuildingWorkCenter office, GameObject timerWork, GameObject ico, GameObject trace)
    {
        // With no parent, the move point becomes the worker's world position.
        GameObject g = Make(name, null, office.GetMovePoint);
        Worker w = g.AddComponent<Worker>();
        w.shadow = Look(Make(name + "Shadow", g), "workerShadow");
        GameObject body = Make(name + "Body", g);
        // The body uses a SkinnedMeshRenderer, whose sharedMesh Host.PrintScreen reads directly.
        SkinnedMeshRenderer skin = body.AddComponent<SkinnedMeshRenderer>();
        skin.sharedMesh = NewMesh("worker");
        skin.sharedMaterial = NewMaterial("worker");
        // One clip is added per WorkerAnimation name, except "None", on the worker's root.
        Clips(g, Array.FindAll(Enum.GetNames(typeof(WorkerAnimation)), a => a != "None"));
        GameObject axe = Make(name + "Axe", g, V(0.3f, 0.5f, 0));
        Hidden(axe, "axe");
        // The axe starts hidden and is keyed to swingaxe, the same animation the tree job uses.
        axe.AddComponent<WorkerThings>().keyForShow = WorkerAnimation.swingaxe;
        Clips(axe, "Take 001");
        w.prefTimerWork = timerWork;
        w.prefIcoRender = ico;
        w.prefTrace = trace;
        return w;
    }

    // A mailbox: hidden until ControllerJobMail shows it; the worker brings the cash home.
    static JobMail Mail(string name, Vector3 position)
    {
        JobMail mail = NewJob<JobMail>(name, Jobs.Mail, position, "", "Cash 3", 1, WorkerAnimation.mail);
        // Mailboxes are the only jobs here that set cargo.
        mail.balance.cargo = true;
        mail.renders = new Renderer[] { Look(Make(name + "Box", mail.gameObject), "mailbox") };
        return mail;
    }

    static IcoPingPong Attention(string name, GameObject parent)
    {
        // The icon floats 2.5 units above its parent and drives its own renderer.
        GameObject g = Make(name, parent, V(0, 2.5f, 0));
        IcoPingPong p = g.AddComponent<IcoPingPong>();
        p.ico = Look(g, "attention");
        return p;
    }

    // The train (tag Train): its direction clip runs from x = -16 to 16 along z = 6 in 20 s of
    // clip time; the locomotive and the wagon follow it.
    static void BuildTrain()
    {
        // The root is tagged Train at the origin.
        GameObject g = Make("Train", null, default, null, "Train");
        Train train = g.AddComponent<Train>();
        train.trDirection = Make("TrainDirection", g).transform;
        // Both direction objects get an Animation component and no clips here.
        train.trDirection.gameObject.AddComponent<Animation>();
        // The locomotive and wagon start 100 units to the left of the root.
        GameObject loco = Make("Locomotive", g, V(-100, 0, 0));
        train.trTrain = loco.transform;
        Clips(loco, "Moving");
        train.smokeBlack = Make("SmokeBlack", loco, V(0, 2, 0)).AddComponent<ParticleSystem>();
        train.smokeWhite = Make("SmokeWhite", loco, V(0, 2, 0)).AddComponent<ParticleSystem>();
        GameObject wagonDirection = Make("WagonDirection", g);
        wagonDirection.AddComponent<Animation>();
        train.vagonsDirection = new[] { wagonDirection.transform };
        GameObject wagon = Make("Wagon", g, V(-100, 0, 0));
        Clips(wagon, "Take 001");
        train.vagons = new[] { wagon.transform };
        // vagonsRnd is an empty array, not null.
        train.vagonsRnd = new Transform[0];
        train.renders = new Renderer[] { Look(loco, "locomotive"), Look(Make("WagonBody", wagon), "wagon") };
        // With two points over 20 seconds, NewClip keys x = -16 at t = 0 and x = 16 at t = 20 (20
        // * 1 / 1). The clip plays once.
        train.clipDirections = new[] { NewClip(20, false, V(-16, 0, 6), V(16, 0, 6)) };
        train.clipTootSmall = new[] { NewSound("tootSmall") };
        train.clipTootWaiting = new[] { NewSound("tootWaiting") };
        train.clipStopVapor = NewSound("vapor");
        train.clipTootBig = NewSound("tootBig");
        train.clipMove = NewSound("trainMove");
        train.clipStoping = NewSound("trainStop");
        // The railroad lies on z = 6, the same line as the train clip and the stoppers.
        GameObject rail = Make("Railroad", null, V(0, 0, 6));
        rail.AddComponent<RailroadUnit>();
        Look(rail, "railroad");
    }

    // The missions (tag BalanceMission): jobs to finish, the station's orders, goods to gather;
    // their blocks at the bottom right.
    static void Missions(Job[] jobs, Job orders, Goods goods, int count)
    {
        // The mission object has the tag BalanceMission and sits at the origin.
        GameObject g = Make("BalanceMission", null, default, null, "BalanceMission");
        BalanceMission mission = g.AddComponent<BalanceMission>();
        mission.block = new BalanceMissionBlock[3];
        for (int i = 0; i < 3; i++)
        {
            BalanceMissionBlock b = mission.block[i] = Make("MissionBalance" + (i + 1), g).AddComponent<BalanceMissionBlock>();
            b.text = NewMesh(new[] { "missionJobs", "missionOrders", "missionGoods" }[i]);
            // Blocks 0 and 1 (jobs and orders) are activated. Only block 2 turns on goods, but all
            // three carry the goods kind and count.
            b.activate = i < 2;
            // Block 1 holds just the orders job, and block 2 holds an empty list.
            b.jobs = i == 0 ? jobs : i == 1 ? new[] { orders } : new Job[0];
            b.showLeft = i == 0;
            b.showStadiaOrderInJob = i == 1;
            b.activateGoods = i == 2;
            b.goods = goods;
            b.goodsCount = count;

            string name = "Mission" + (i + 1);
            // The three buttons sit at x = 2.5, 4.5 and 6.5 on the bottom row, y = -5.
            MGUIButton button = Button(name, null, V(2.5f + 2 * i, -5, 0));
            MissionBlock view = button.gameObject.AddComponent<MissionBlock>();
            // blockID ties this view to mission.block[i].
            view.blockID = i;
            view.num = NumberLine(name + "Left", button.gameObject, V(0.2f, 0, -0.1f), 2);
            view.text = Look(Make(name + "Text", button.gameObject, V(0, 0.6f, -0.1f), "GUI"), "missionText").GetComponent<MeshFilter>();
            // The pixel starts red. pixelGreen is a separate mesh kept for later use.
            view.pixel = Look(Make(name + "Pixel", button.gameObject, V(-0.6f, 0, -0.1f), "GUI"), "pixelRed").GetComponent<MeshFilter>();
            view.pixelGreen = NewMesh("pixelGreen");
            view.renderLeft = Look(Make(name + "LeftLabel", button.gameObject, V(0, -0.5f, -0.1f), "GUI"), "left");
            view.lineClose = Hidden(Make(name + "Done", button.gameObject, V(0, 0, -0.2f), "GUI"), "missionDone");
            // listRender holds the button's renderer and the text's renderer only.
            view.listRender = new Renderer[] { button.GetComponent<Renderer>(), view.text.GetComponent<Renderer>() };
        }
    }

    // Scenery moved by the mesh and icon helpers: the river, the flag, a cloud, the stagecoach.
    static void Decor()
    {
        GameObject river = Make("River", null, V(0, 0, -8));
        Look(river, "river");
        MeshScrolling scroll = river.AddComponent<MeshScrolling>();
        // The river has one scrolling animation: four frames along x at 8 fps, starting at frame
        // 0.
        scroll.countFrameX = 4;
        scroll.fps = 8;
        scroll.playAnimation = new[] { true };
        scroll.startKeysFrameX = new[] { 0 };
        scroll.startKeysFrameY = new[] { 0 };
        scroll.countAnimKeysFrame = new[] { 4 };

        GameObject flag = Make("Flag", null, V(0, 3, -3));
        Look(flag, "flag");
        MeshScrollingPingpong wave = flag.AddComponent<MeshScrollingPingpong>();
        wave.countFrameX = 4;
        // The flag runs through frames 0 to 3 of four.
        wave.endKeysFrameX = 3;
        wave.countAnimKeysFrame = 4;

        GameObject cloud = Make("Cloud", null, V(-20, 6, 12));
        Look(cloud, "cloud");
        ScrollingMovePlask move = cloud.AddComponent<ScrollingMovePlask>();
        move.speed = 0.5f;
        // The cloud moves toward x = 20, and setPosOnEnd is its starting point.
        move.moveToX = 20;
        move.setPosOnEnd = V(-20, 6, 12);

        GameObject coach = Make("Stagecoach");
        Look(coach, "stagecoach");
        // MoveOnPointsCollection gets the PointsCollection added to the same object. GetComponent
        // then returns that same component to fill its points.
        coach.AddComponent<MoveOnPointsCollection>().points = coach.AddComponent<PointsCollection>();
        // The coach's second point, x = 1000, lies far beyond the ±16 span of the track.
        coach.GetComponent<PointsCollection>().vectors = new[] { V(-14, 0, 12), V(1000, 0, 12) };
    }

    // Level1's tutorial: the Director's dialog with Next; an arrow on the tree, the only job the
    // pointer finds, with Next; then click-to-start. Skip (tag HelpButSkip) ends it at once.
    static void Tutorial(Job tree)
    {
        GameObject c = Make("GUICharactersGame", null, default, "GUI");
        GUICharactersGame characters = c.AddComponent<GUICharactersGame>();
        // Index 0 is the right side (x = +1) and index 1 is the left side (x = -1). All six arrays
        // pair by that index.
        string[] sides = { "Right", "Left" };
        characters.face = new Renderer[2];
        characters.faceMeshFilter = new MeshFilter[2];
        characters.dialogFon = new Renderer[2];
        characters.dialogText = new Renderer[2];
        characters.dialogTextMeshFilter = new MeshFilter[2];
        characters.buttons = new Renderer[2];
        for (int i = 0; i < 2; i++)
        {
            float x = i == 0 ? 1 : -1;
            characters.face[i] = Look(Make("Face" + sides[i], c, V(6.5f * x, -3, 0), "GUI"), "face");
            characters.faceMeshFilter[i] = characters.face[i].GetComponent<MeshFilter>();
            // The dialog background is 0.1 behind its text.
            characters.dialogFon[i] = Look(Make("Dialog" + sides[i], c, V(3.5f * x, -4.3f, 0.1f), "GUI"), "dialogFon");
            characters.dialogText[i] = Look(Make("DialogText" + sides[i], c, V(3.5f * x, -4.3f, 0), "GUI"), "dialogText");
            characters.dialogTextMeshFilter[i] = characters.dialogText[i].GetComponent<MeshFilter>();
            characters.buttons[i] = Button("ButtonNext" + sides[i], c, V(0.8f * x, -4.3f, 0)).GetComponent<Renderer>();
        }
        // Only one face mesh is given, the director's.
        characters.meshesFaces = new[] { NewMesh("faceDirector") };

        GameObject g = Make("HelpController");
        HelpController help = g.AddComponent<HelpController>();
        // The help background is at z = 1, behind the other GUI pieces.
        help.renders = new Renderer[] { Look(Make("HelpFon", g, V(0, 0, 1), "GUI"), "helpFon") };
        help.fxClip = NewSound("helpClick");
        GameObject a = Make("HelpArrow", g, default, "GUI");
        HelpArrow arrow = a.AddComponent<HelpArrow>();
        arrow.distentionZ = 10;
        // The arrow's look is 0.8 above its holder, which has a distentionZ of 10.
        arrow.arrowTransform = Look(Make("Arrow", a, V(0, 0.8f, 0), "GUI"), "helpArrow").transform;
        help.arrow = new[] { arrow };

        HelpElements elements = Make("HelpElements", g).AddComponent<HelpElements>();
        elements.elements = new HelpElement[3];
        for (int i = 0; i < 3; i++)
        {
            HelpElement e = elements.elements[i] = Make("HelpStep" + (i + 1), elements.gameObject).AddComponent<HelpElement>();
            e.facePos = GUICharactersPosition.Left;
            // Steps start with empty arrow arrays, not null. Only the tree step fills them.
            e.arrowIn = new Transform[0];
            e.arrowAngle = new float[0];
            e.showButtonNext = i < 2;
            // Only the first two steps get a text mesh. Each step gets its own helpText material.
            if (i < 2) e.textGUI = NewMesh(i == 0 ? "helpWelcome" : "helpTree");
            e.textMat = NewMaterial("helpText");
        }
        elements.elements[0].showGUI = true;
        elements.elements[0].face = Faces.Director;
        // The first step shows the GUI and the director's face, blocks clicks on jobs, and plays
        // the effect.
        elements.elements[0].blockClickOnJob = true;
        elements.elements[0].playFx = true;
        HelpElement onTree = elements.elements[1];
        onTree.job = tree;
        onTree.clickOnJob = true;
        // arrowIn and arrowAngle pair by index: one arrow on the tree at angle 0, moved 1 unit up.
        onTree.arrowIn = new[] { tree.transform };
        onTree.arrowAngle = new[] { 0f };
        onTree.arrowMoveCeter = V(0, 1, 0);
        // The last step hides all faces, shows click-to-start and has endInActivate set.
        elements.elements[2].allHideFace = true;
        elements.elements[2].showClickToStart = true;
        elements.elements[2].endInActivate = true;

        HelpSkipBut skip = Make("HelpSkip").AddComponent<HelpSkipBut>();
        skip.skipHelp = Button("ButtonSkip", null, V(7, 4, 0));
        // Button sets no tag, so the skip button is tagged "HelpButSkip" after it is made.
        skip.skipHelp.gameObject.tag = "HelpButSkip";
        skip.renders = new[] { skip.skipHelp.GetComponent<Renderer>() };
    }
}
