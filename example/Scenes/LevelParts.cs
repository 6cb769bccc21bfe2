// The level's parts: a job with its balance, pointer and info art; GUI icons of goods; the
// prefabs the level's scripts instantiate (goods flying up, worker timer, dust, fireworks).
using System;
using UnityEngine;
using static Helpers;
using static GameHelpers;

public static class LevelParts
{
    public static readonly Goods[] GoodsKinds = { Goods.Cash, Goods.Wood, Goods.Stone, Goods.Water };

    // One mesh per goods kind ("cash", "wood" ...), for the icons that show which goods.
    public static Mesh[] GoodsMeshes()
    {
        return Array.ConvertAll(GoodsKinds, g => NewMesh(g.ToString().ToLower()));
    }

    // Goods and counts from "Cash 2 Wood 1".
    static void Parse(string text, out Goods[] goods, out int[] counts)
    {
        string[] w = text.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        goods = new Goods[w.Length / 2];
        counts = new int[w.Length / 2];
        for (int i = 0; i < goods.Length; i++)
        {
            goods[i] = (Goods)Enum.Parse(typeof(Goods), w[2 * i]);
            counts[i] = int.Parse(w[2 * i + 1]);
        }
    }

    // A job's balance: the price ("Cash 2"), what it gives, the time the worker works and how.
    public static BalanceJob Balance(GameObject g, string pay, string gain, float time, WorkerAnimation work)
    {
        BalanceJob b = g.AddComponent<BalanceJob>();
        Parse(pay, out b.payGoods, out b.payCount);
        Parse(gain, out b.barterGoods, out b.barterCount);
        b.timeForJob = time;
        b.animWorking = work;
        b.scores = 10;
        b.showTimerWork = true;
        return b;
    }

    // A job on the "Job" layer: its collider, the point where the worker stands (in front of it,
    // y = 0), the pointer in two colours, its info icon and text, and its balance.
    public static T NewJob<T>(string name, Jobs type, Vector3 position, string pay, string gain, float time, WorkerAnimation work) where T : Job
    {
        GameObject g = Make(name, null, position, "Job");
        Box(g);
        T job = g.AddComponent<T>();
        job.typeJob = type;
        job.balance = Balance(g, pay, gain, time, work);
        job.inMove = Make(name + "Point", g, V(0, 0, -1)).transform;
        job.rotateOnCenter = true;
        job.pointer = Look(Make(name + "Pointer", g, V(0, 1.5f, 0)), "pointer", "pointerNormal");
        job.pointerNormal = job.pointer.sharedMaterial;
        job.pointerWarning = NewMaterial("pointerWarning");
        job.infoIcon = NewMesh("ico" + name);
        job.infoDescriptions = NewMesh("about" + name);
        return job;
    }

    // A stopper on the track (tag TrainStopper): speedTrain 0 stops the train there.
    public static TrainStopper Stopper(string name, Vector3 position, float speed, bool simaphore = false)
    {
        TrainStopper s = Make(name, null, position, null, "TrainStopper").AddComponent<TrainStopper>();
        s.speedTrain = speed;
        s.speedStoping = 10f;
        s.simaphore = simaphore;
        s.playSound = true;
        return s;
    }

    // A goods icon with its number (GUIBank, the info lines): the icon mesh set by goods.
    public static GUIElementBank BankIcon(string name, GameObject parent, Vector3 position, Mesh[] icons, string look = "goods")
    {
        GameObject g = Make(name, parent, position, "GUI");
        GUIElementBank e = g.AddComponent<GUIElementBank>();
        e.goodsMeshIco = GoodsKinds;
        e.meshIco = icons;
        e.render = Look(Make(name + "Ico", g, V(0, 0, 0), "GUI"), look);
        e.icoMeshFilter = e.render.GetComponent<MeshFilter>();
        e.number = NumberLine(name + "Number", g, V(0.6f, 0, 0), 3);
        return e;
    }

    // A renderer that starts hidden.
    public static MeshRenderer Hidden(GameObject g, string mesh)
    {
        MeshRenderer r = Look(g, mesh);
        r.enabled = false;
        return r;
    }

    // An Animation holding the named clips (no points: they move nothing but play).
    public static Animation Clips(GameObject g, params string[] names)
    {
        Animation a = g.AddComponent<Animation>();
        foreach (string n in names) a.AddClip(NewClip(1f, true), n);
        return a;
    }

    // Particles only (nothing listed as drawn): dust, a firework.
    public static GameObject Particles(string name)
    {
        GameObject g = Prefab(name);
        g.AddComponent<ParticleSystem>();
        return g;
    }

    // The goods flying up from a job: its icon and number, gone after 1.5 s.
    public static GameObject GoodsFx(Mesh[] icons)
    {
        GameObject g = Prefab("FXGoodsAdd");
        g.layer = LayerMask.NameToLayer("GUI");
        FXGoodsAdd f = g.AddComponent<FXGoodsAdd>();
        f.goodsMeshIco = GoodsKinds;
        f.meshIco = icons;
        f.icoMeshFilter = Look(Make("Ico", g, V(0, 0, 0), "GUI"), "goods").GetComponent<MeshFilter>();
        f.number = NumberLine("Number", g, V(0.6f, 0, 0), 3);
        return g;
    }

    // The worker's timer bar (shown at the job while he works).
    public static GameObject TimerWork()
    {
        GameObject g = Prefab("GUITimerWork");
        GUITimerWork t = g.AddComponent<GUITimerWork>();
        GameObject line = Make("TimerWorkLine", g, V(0, 2, 0));
        t.line = line.transform;
        t.renders = new Renderer[] { Look(Make("TimerWorkBack", g, V(0, 2, 0.01f)), "timerWorkBack"), Look(line, "timerWorkLine") };
        return g;
    }
}
