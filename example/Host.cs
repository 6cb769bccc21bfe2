// The host's command loop (see README): load, wait, click, hover, key, screen, quit.
// Prints "level: NAME" at each scene load, "quit" when the game quits, and Debug.Log lines.
// For tests: Host.Run(script) resets the engine, runs the script and returns what it printed.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Host
{
    public const float FrameTime = 1f / 30f;
    /// <summary>
    /// Read once when the class is first used, before any Reset sets filePath, so it holds the
    /// engine's own default.
    /// </summary>
    static readonly string defaultPrefs = PlayerPrefs.filePath;

    // Destroys every object (OnDestroy runs), resets time, input, Random and the screen, and
    // points PlayerPrefs at that file (default: the engine's playerprefs.json in the current folder).
    public static void Reset(string prefsPath = null)
    {
        Action<string> output = Debug.output;
        Debug.output = null;   // what the last run's objects log as they go is not this run's
        Application.ResetEngine();
        Debug.output = output;
        PlayerPrefs.filePath = prefsPath ?? defaultPrefs;
        Builders.Install();
    }

    public static string Run(string script, string prefsPath = null)
    {
        StringWriter output = new StringWriter();
        Reset(prefsPath);
        Run(new StringReader(script), output);
        return output.ToString();
    }

    public static void Run(TextReader input, TextWriter output)
    {
        Action<string> level = name => output.WriteLine("level: " + name);
        Action quit = () => output.WriteLine("quit");
        // Everything this run logs goes to the run's writer; the finally block then sets Console,
        // not the earlier target.
        Debug.output = output.WriteLine;
        Application.levelLoaded += level;
        Application.quitting += quit;
        try
        {
            bool started = false;
            string line;
            // Once the game quits, the rest of the script is never read.
            while (!Application.hasQuit && (line = input.ReadLine()) != null)
            {
                int hash = line.IndexOf('#');
                // A '#' starts a comment anywhere on a line, so no argument can contain one.
                string text = (hash >= 0 ? line.Substring(0, hash) : line).Trim();
                if (text.Length == 0) continue;
                // Splits on whitespace into at most two parts: "wait 1.5" gives "wait" and "1.5".
                // The argument keeps its inner spaces.
                string[] parts = text.Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
                string arg = parts.Length > 1 ? parts[1].Trim() : "";
                try
                {
                    bool first = !started;
                    // Set before the command runs, so a failing first command does not load Logo
                    // again on the next line.
                    started = true;
                    // A script that does not open with load acts on the Logo scene.
                    if (first && parts[0] != "load") Application.LoadLevel("Logo");
                    if (!Command(parts[0], arg, output)) output.WriteLine("unknown command: " + text);
                }
                catch (Exception e) { output.WriteLine("error: " + e.Message); }
            }
            // An empty script, or one of comments only, still loads Logo.
            try { if (!started) Application.LoadLevel("Logo"); }
            catch (Exception e) { output.WriteLine("error: " + e.Message); }
            PlayerPrefs.Save();   // the engine writes its prefs when it shuts down
        }
        finally
        {
            Application.levelLoaded -= level;
            Application.quitting -= quit;
            Debug.output = Console.WriteLine;
        }
    }

    static bool Command(string command, string arg, TextWriter output)
    {
        switch (command)
        {
            case "load": Application.LoadLevel(arg); return true;
            case "wait":
                // Seconds to frames at 30 per second, rounded half to even: 0.5 gives 15 frames
                // and 0.05 gives 2. Zero or negative times run no frame.
                int frames = (int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) / FrameTime);
                for (int i = 0; i < frames && !Application.hasQuit; i++) Application.RunFrame();
                return true;
            case "click":
                if (!Point(arg, output)) return true;
                Input.SetMouseButton(0, true);
                Application.RunFrame();
                Input.SetMouseButton(0, false);
                // The button is held for one frame and released on the next, unless the press made
                // the game quit.
                if (!Application.hasQuit) Application.RunFrame();
                return true;
            case "hover":
                if (Point(arg, output)) Application.RunFrame();
                return true;
            case "key":
                KeyCode key;
                // Names match case-insensitively. A bad name is reported and runs no frame.
                if (!Enum.TryParse(arg, true, out key)) { output.WriteLine("unknown key: " + arg); return true; }
                Input.SetKey(key, true);
                Application.RunFrame();
                // The key is held for one frame only. Its release is seen in the next frame
                // another command runs.
                Input.SetKey(key, false);
                return true;
            case "screen": PrintScreen(output); return true;
            case "quit": Application.Quit(); return true;
        }
        return false;
    }

    // The pointer over the object: its screen point through the camera that sees its layer.
    static bool Point(string name, TextWriter output)
    {
        GameObject g = GameObject.Find(name);
        if (g == null) { output.WriteLine("not found: " + name); return false; }
        GameObject camObject = Camera.main == null ? null : Camera.main.gameObject;
        // Objects on the GUI layer are aimed through CameraGUI, found by name first and then by
        // tag. Everything else goes through Camera.main.
        if (g.layer == LayerMask.NameToLayer("GUI"))
            camObject = GameObject.Find("CameraGUI") ?? GameObject.FindGameObjectWithTag("CameraGUI");
        Camera cam = camObject == null ? null : camObject.GetComponent<Camera>();
        if (cam == null) { output.WriteLine("no camera sees " + name); return false; }
        Input.SetMousePosition(cam.WorldToScreenPoint(g.transform.position));
        return true;
    }

    // What would be drawn: enabled renderers, then the texts of the TextMeshes shown.
    static void PrintScreen(TextWriter output)
    {
        foreach (Renderer r in UnityEngine.Object.FindObjectsOfType<Renderer>())
        {
            if (!r.enabled) continue;
            MeshFilter f = r.GetComponent<MeshFilter>();
            SkinnedMeshRenderer s = r as SkinnedMeshRenderer;
            Material m = r.sharedMaterial;
            output.WriteLine("render " + PathOf(r.transform)
                + " mesh=" + Name(s != null ? s.sharedMesh : f == null ? null : f.sharedMesh)
                + " material=" + Name(m) + " texture=" + Name(m == null ? null : m.mainTexture));
        }
        foreach (TextMesh t in UnityEngine.Object.FindObjectsOfType<TextMesh>())
        {
            Renderer r = t.GetComponent<Renderer>();
            // A TextMesh without a renderer is listed too.
            if (r == null || r.enabled) output.WriteLine("text " + PathOf(t.transform) + " \"" + t.text + "\"");
        }
    }

    static string Name(UnityEngine.Object o) { return o == null ? "-" : o.name; }
    static string PathOf(Transform t) { return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name; }
}
