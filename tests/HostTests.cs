// What the tests played through the host share: a fresh PlayerPrefs file each, a run of
// commands, its output cut in parts, and frames run by hand.
using System;
using System.IO;
using UnityEngine;
using Xunit;

public abstract class HostTests : IDisposable
{
    /// <summary>
    /// A new file per test, since xUnit makes a fresh instance for each test; Dispose removes it.
    /// </summary>
    protected readonly string prefs = Path.Combine(Path.GetTempPath(), "railroad-test-" + Guid.NewGuid().ToString("N") + ".json");

    public void Dispose() { File.Delete(prefs); }

    protected string Run(string script)
    {
        TimePause.Pause = false;   // a game static another run may have left on
        return Host.Run(script, prefs);
    }

    // The output cut at each "---" line of the script (an unknown command, reported as such).
    protected static string[] Parts(string output) { return output.Split("unknown command: ---"); }

    /// <summary>
    /// Rounded to whole frames, so a wait shorter than half a frame runs none.
    /// </summary>
    protected static void Wait(float seconds) { for (int i = 0; i < Math.Round(seconds / Host.FrameTime); i++) Application.RunFrame(); }

    // Runs frames until the condition holds; fails if it does not within that time.
    protected static void Until(Func<bool> done, float seconds)
    {
        for (int i = 0; i < seconds / Host.FrameTime && !done(); i++) Application.RunFrame();
        // The loop stops as soon as done holds; this check fails the test when time ran out first.
        Assert.True(done(), "not within " + seconds + " s");
    }
}
