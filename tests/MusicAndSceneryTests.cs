// The music of the object kept across scenes and the scenery's animations, played through the
// host: the menu, a level and the level selection.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MusicAndSceneryTests : HostTests
{
    // More commands on the world as it stands (the script starts with a load).
    static void Play(string script) { Host.Run(new StringReader(script), new StringWriter()); }

    static GameObject Find(string name) { return GameObject.Find(name); }

    // ControllerMusic's own field (its source is not the object's first: Sound has one too).
    static T Music<T>(string field)
    {
        // Single fails if the object kept across scenes was duplicated by a later load.
        ControllerMusic music = UnityEngine.Object.FindObjectsOfType<ControllerMusic>().Single();
        // This reads the private field by name, so renaming the field breaks these tests.
        return (T)typeof(ControllerMusic).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(music);
    }

    // The clip that ControllerMusic's source holds and whether it plays.
    static string Music() { return Music<AudioSource>("source").clip.name + (Music<bool>("playing") ? " playing" : " stopped"); }

    // Whether the renderer shows, a letter a frame over that many frames: o shown, - hidden.
    static string Shown(Renderer r, int frames)
    {
        string shown = "";
        // Each letter is read after one frame has run.
        for (int i = 0; i < frames; i++) { Application.RunFrame(); shown += r.enabled ? "o" : "-"; }
        return shown;
    }

    [Fact]
    public void TheMenusMusicPlaysUntilALevelTheLevelsUntilTimeOverAndPlayOnTheSelectionFadesItOut()
    {
        Run("wait 1");   // the logo
        Assert.Equal("musicMenu playing", Music());
        Play("load Menu\nwait 0.5");
        Assert.Equal("musicMenu playing", Music());
        Play("load Level3\nwait 1\nclick ClickToStart\nwait 110");
        Assert.Equal("musicLevel playing", Music());   // the red zone's jingle plays over it
        Wait(42);
        Assert.Equal("musicLevel stopped", Music());   // time over
        Play("load SelectLevel\nwait 0.5\nkey Space\nwait 0.5");
        Assert.Equal("musicMenu playing", Music());

        // 0.3 s into the fade the volume is part way down; by 0.8 s the music has stopped.
        Play("load SelectLevel\nwait 0.5\nclick ButtonPlay\nwait 0.3");
        Assert.Equal("musicMenu playing", Music());
        Assert.InRange(Music<AudioSource>("source").volume, 0.4f, 0.7f);
        Wait(0.5f);
        Assert.Equal("musicMenu stopped", Music());
        Wait(4);
        Assert.Equal("Level1", Application.loadedLevelName);
        Assert.Equal("musicLevel playing", Music());
    }

    [Fact]
    public void TheMenusEyesBlinkAndCloudsDriftTheSelectionsCameraSwaysTheLevelsSceneryMoves()
    {
        // Ten clouds at once, one more each half second; each drifts right, down and smaller.
        Run("load Menu\nwait 0.1");
        SceneMenuCloud[] clouds = UnityEngine.Object.FindObjectsOfType<SceneMenuCloud>();
        // Ten clouds at once; after 1.1 s two more.
        Assert.Equal(10, clouds.Length);
        Vector3 position = clouds[0].transform.position;
        Wait(1.1f);
        Assert.Equal(12, UnityEngine.Object.FindObjectsOfType<SceneMenuCloud>().Length);
        Assert.True(clouds[0].transform.position.x > position.x && clouds[0].transform.position.y < position.y);
        Assert.True(clouds[0].transform.localScale.x < 10);
        // The eyes' picture shows for a tenth of a second every two to four seconds.
        Assert.Matches("^o+-{60,}o{3,4}-{60,}o{3,4}-", Shown(Find("Eyes").renderer, 450));

        // The selection's camera sways up and down by a few thousandths, turning with it.
        Play("load SelectLevel\nwait 0.1");
        Transform cam = Camera.main.transform;
        // Both bounds start at 0, so the check below needs the sway to cross zero in both
        // directions.
        float low = 0, high = 0;
        for (int i = 0; i < 60; i++)
        {
            Application.RunFrame();
            low = Math.Min(low, cam.position.y);
            high = Math.Max(high, cam.position.y);
            float turn = cam.eulerAngles.z;
            // The z angle is ten times the height. Angles above 180 wrap to negative, e.g. 359.97
            // becomes -0.03.
            Assert.Equal(cam.position.y * 10, turn > 180 ? turn - 360 : turn, 3);
        }
        Assert.True(low < -0.001f && high > 0.001f && low > -0.0062f && high < 0.0062f);

        // The level: the river's and the flag's uv frames, the cloud and the stagecoach, the
        // worker's traces on his way to the pump, its wheel once repaired, the semaphore's icon.
        Run("load Level2\nwait 0.1");
        // Without this the level waits for the click and nothing moves.
        GUILevelTimer.SkipClickToStart();
        Mesh river = Find("River").GetComponent<MeshFilter>().mesh, flag = Find("Flag").GetComponent<MeshFilter>().mesh;
        MeshFilter wheel = Find("WaterPumpWheel").GetComponent<MeshFilter>();
        Transform cloud = Find("Cloud").transform, coach = Find("Stagecoach").transform;
        Vector3 cloudAt = cloud.position, coachAt = coach.position;
        Bank.IncGoods(Goods.Wood, 2);
        JobWaterPump pump = Find("WaterPump").GetComponent<JobWaterPump>();
        pump.ClickOn();
        var riverX = new HashSet<float>();
        var flagX = new HashSet<float>();
        var flagY = new HashSet<float>();
        var wheels = new HashSet<string>();
        for (int i = 0; i < 60; i++)
        {
            Application.RunFrame();
            riverX.Add(river.uv[0].x);
            flagX.Add(flag.uv[0].x);
            flagY.Add(flag.uv[0].y);
            wheels.Add(wheel.mesh.name);
        }
        // The river steps through four frames in one row, a quarter of the uv width each.
        Assert.Equal(new[] { 0f, 0.25f, 0.5f, 0.75f }, riverX.OrderBy(x => x));
        Assert.True(flagX.Count > 1 && flagX.All(x => x >= 0 && x <= 0.75f));
        Assert.Single(flagY);   // its one row, also when it plays backward
        Assert.Equal(new[] { "pumpWheel1" }, wheels);   // broken
        // In these 60 frames the cloud and the coach each move about one unit to the right.
        Assert.Equal(cloudAt.x + 1, cloud.position.x, 1);
        Assert.Equal(coachAt.x + 1, coach.position.x, 1);
        Assert.Equal(12, coach.position.z, 2);
        WorkerTrace[] traces = UnityEngine.Object.FindObjectsOfType<WorkerTrace>();
        Assert.InRange(traces.Length, 5, 11);   // ten a second, each gone after one
        Assert.InRange(traces.Min(t => t.transform.localScale.x), 0.55f, 0.7f);   // shrinking
        float heading = Find("Worker1").transform.eulerAngles.y;
        Assert.All(traces, t => Assert.InRange(t.transform.eulerAngles.y, heading - 0.1f, heading + 0.1f));
        // Just short of the cloud's end, so the next frames send it back to its start.
        cloud.localPosition = new Vector3(19.99f, 6, 12);
        Wait(0.1f);
        Assert.True(cloud.position.x < -19);   // back to its start at the end
        Vector3 end = coach.position + new Vector3(0.2f, 0, 0);
        // A two-point path 0.2 long: after 1.5 s the coach must have gone past the last point and
        // kept moving.
        coach.GetComponent<PointsCollection>().vectors = new[] { coachAt, end };
        Wait(1.5f);
        Assert.True(Vector3.Distance(coach.position, end) > 0.2f);   // on from its last point

        // The wheel only animates once the repair is done.
        Until(() => !pump.repair, 8);
        Assert.Contains("pumpWheel2", Enumerable.Range(0, 20).Select(i => { Application.RunFrame(); return wheel.mesh.name; }));

        // The attention icon blinks every 0.8 s while the train waits at the semaphore.
        Until(() => JobSimaphore.IsTrain, 30);
        Assert.Matches("-{23,25}o{23,25}-", Shown(Find("SemaphoreAttention").renderer, 80));
    }
}
