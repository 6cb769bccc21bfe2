// Stand-in for the Unity engine: Application (scene table and frame loop), Screen, Debug, GUI, WWW.
// Stand-in additions, for the host:
// - Application.sceneBuilders: scene name -> builder. Scenes have no files here: LoadLevel
//   destroys every object not kept by DontDestroyOnLoad (OnDestroy runs), calls the builder
//   (nothing is awake while it builds), then Awake on all new objects; Start comes before each
//   component's first Update. An unknown name throws an error naming it. Called during a frame,
//   the load happens at the end of that frame.
// - Application.levelLoaded (name, at each load) and Application.quitting events.
// - Application.RunFrame(): one frame of 1/30 s; Application.hasQuit; Application.ResetEngine().
// - Debug.output: where Debug.Log lines go (default: the console). Exceptions thrown by the
//   game's messages are logged there too ("Exception in Class.Message: ...") and the frame goes on.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
        public static event Action<string> levelLoaded;
        public static event Action quitting;
        public static bool hasQuit { get; internal set; }

        /// <summary>
        /// Unity points dataPath at the project's Assets folder in the editor, or at the player's
        /// data folder. Here it is the process's working directory.
        /// </summary>
        public static string dataPath { get { return Directory.GetCurrentDirectory(); } }
        public static string loadedLevelName { get; internal set; } = "";
        public static void LoadLevel(string name) { World.Load(name); }
        /// <summary>
        /// Unity's LoadLevelAsync loads over several frames and returns an AsyncOperation. Here it
        /// returns nothing and loads exactly as LoadLevel does.
        /// </summary>
        public static void LoadLevelAsync(string name) { World.Load(name); }
        public static void Quit() { if (World.inFrame || World.loading) World.quitting = true; else World.Quit(); }

        public static void RunFrame() { World.Frame(); }
        public static void ResetEngine() { World.Reset(); }

        internal static void OnLoaded(string name) { levelLoaded?.Invoke(name); }
        internal static void OnQuit() { quitting?.Invoke(); }
    }

    internal struct Due
    {
        public Object obj; public double at;
        public Due(Object o, double t) { obj = o; at = t; }
    }

    internal static class World
    {
        internal const float Step = 1f / 30f;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Due> destroys = new List<Due>();
        internal static bool building, loading, inFrame, quitting;
        internal static string pendingLevel;
        internal static double time, fixedTime, realtime, levelStart;

        internal static List<GameObject> Scene() { return objects.FindAll(g => g.InScene); }
        static List<MonoBehaviour> Behaviours() { return new List<MonoBehaviour>(Object.FindObjectsOfType<MonoBehaviour>()); }
        static bool Live(MonoBehaviour m) { return !m.destroyed && m.go.InScene; }
        static void Send(MonoBehaviour.Msg msg)
        {
            foreach (MonoBehaviour m in Behaviours()) if (m.started && m.enabled && Live(m)) m.Send(msg);
        }

        internal static void Awake(List<Component> list)
        {
            foreach (Component c in list)
                if (!c.awoken && !c.destroyed && c.go.InScene) { c.awoken = true; (c as MonoBehaviour)?.Send(MonoBehaviour.Msg.Awake); }
        }

        // One frame: Start for new components, FixedUpdate per fixed step, Update, OnGUI,
        // animations, then the destroys due; a scene load or quit asked for meanwhile comes last.
        internal static void Frame()
        {
            inFrame = true;
            try
            {
                Time.frameCount++;
                realtime += Step;
                // Unity measures deltaTime from real time. Here every frame is exactly 1/30 s
                // times timeScale, and realtime grows by 1/30 s even when timeScale is 0.
                Time.deltaTime = Step * Time.timeScale;
                time += Time.deltaTime;
                foreach (MonoBehaviour m in Behaviours())
                    if (m.awoken && !m.started && m.enabled && Live(m)) { m.started = true; m.Send(MonoBehaviour.Msg.Start); }
                // FixedUpdate steps here are the same 1/30 s as frames, whereas Unity's fixed step
                // is set separately (0.02 s by default).
                while (fixedTime + Step <= time + 1e-6) { fixedTime += Step; Send(MonoBehaviour.Msg.FixedUpdate); }
                Send(MonoBehaviour.Msg.Update);
                Send(MonoBehaviour.Msg.OnGUI);
                foreach (Animation a in Object.FindObjectsOfType<Animation>()) if (a.enabled) a.Advance(Time.deltaTime);
                List<Due> due = destroys.FindAll(d => d.at <= time + 1e-6);
                destroys.RemoveAll(d => d.at <= time + 1e-6);
                foreach (var d in due) DestroyNow(d.obj);
                objects.RemoveAll(g => g.destroyed);
            }
            finally { inFrame = false; }
            Input.EndFrame();
            Pending();
        }

        internal static void DestroyNow(Object o)
        {
            if (o is GameObject g)
            {
                if (g.destroyed) return;
                List<Transform> tree = new List<Transform>();
                Tree(g.transform, tree);
                foreach (Transform t in tree)
                    foreach (Component c in t.gameObject.comps.ToArray())
                        if (c is MonoBehaviour m && m.awoken && !m.destroyed) m.Send(MonoBehaviour.Msg.OnDestroy);
                foreach (Transform t in tree)
                {
                    t.gameObject.destroyed = true;
                    foreach (Component c in t.gameObject.comps) c.destroyed = true;
                }
                if (!(g.transform.par is null)) g.transform.par.kids.Remove(g.transform);
            }
            else if (o is Transform t) DestroyNow(t.gameObject);
            else if (o is Component c && !c.destroyed)
            {
                if (c is MonoBehaviour m && m.awoken) m.Send(MonoBehaviour.Msg.OnDestroy);
                c.destroyed = true;
                c.go.comps.Remove(c);
            }
        }
        static void Tree(Transform t, List<Transform> list) { list.Add(t); foreach (Transform k in t.kids) Tree(k, list); }

        internal static void Load(string name)
        {
            if (!Application.sceneBuilders.TryGetValue(name, out Action build))
                throw new ArgumentException("unknown scene '" + name + "' (not in Application.sceneBuilders)");
            if (inFrame || loading) { pendingLevel = name; return; }
            loading = true;
            try
            {
                Application.OnLoaded(name);
                foreach (GameObject g in Scene()) if (!g.Root.persistent) DestroyNow(g);
                objects.RemoveAll(g => !g.InScene);
                destroys.RemoveAll(d => d.obj.destroyed);
                Application.loadedLevelName = name;
                levelStart = time;
                building = true;
                try { build(); } finally { building = false; }
                List<Component> all = new List<Component>();
                foreach (GameObject g in Scene()) all.AddRange(g.comps);
                Awake(all);
            }
            finally { loading = false; }
            Pending();
        }

        static void Pending()
        {
            if (quitting) Quit();
            else if (pendingLevel != null) { string n = pendingLevel; pendingLevel = null; Load(n); }
        }

        /// <summary>
        /// Unlike Unity's player, which shuts down, nothing ends here and RunFrame keeps working
        /// afterwards. Quit only sets hasQuit, raises quitting, sends OnApplicationQuit to awoken
        /// behaviours and saves PlayerPrefs.
        /// </summary>
        internal static void Quit()
        {
            quitting = false;
            Application.hasQuit = true;
            Application.OnQuit();
            foreach (MonoBehaviour m in Behaviours()) if (m.awoken) m.Send(MonoBehaviour.Msg.OnApplicationQuit);
            PlayerPrefs.Save();
        }

        internal static void Reset()
        {
            foreach (GameObject g in Scene()) DestroyNow(g);
            objects.Clear(); destroys.Clear();
            building = loading = inFrame = quitting = false;
            pendingLevel = null;
            time = fixedTime = realtime = levelStart = 0;
            Time.frameCount = 0; Time.deltaTime = 0; Time.timeScale = 1;
            Input.Reset();
            Random.seed = 0;
            Screen.SetResolution(1024, 768, false);
            Application.loadedLevelName = "";
            Application.hasQuit = false;
        }

        // Instantiate: copies the tree of a GameObject (or of a component's GameObject).
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<Component[]> pairs = new List<Component[]>();
            GameObject copy = CopyTree(src.transform, null, map, pairs).gameObject;
            copy.name = src.name + "(Clone)";
            foreach (Component[] p in pairs) p[1].CopyFrom(p[0], map);
            copy.transform.lp = position ?? src.transform.position;
            copy.transform.lr = rotation.HasValue ? rotation.Value.Normalized() : src.transform.rotation;
            List<Component> all = new List<Component>();
            foreach (Component[] p in pairs) all.Add(p[1]);
            if (!building) Awake(all);
            return map[original];
        }
        static Transform CopyTree(Transform s, Transform parent, Dictionary<Object, Object> map, List<Component[]> pairs)
        {
            GameObject g = new GameObject(s.name) { tag = s.gameObject.tag, layer = s.gameObject.layer };
            map[s.gameObject] = g;
            g.transform.par = parent;
            if (!(parent is null)) parent.kids.Add(g.transform);
            foreach (Component c in s.gameObject.comps)
            {
                if (c.destroyed) continue;
                Component n = c is Transform ? g.transform : (Component)Activator.CreateInstance(c.GetType(), true);
                if (!(c is Transform)) g.Attach(n);
                map[c] = n;
                pairs.Add(new[] { c, n });
            }
            foreach (Transform k in s.kids) CopyTree(k, g.transform, map, pairs);
            return g.transform;
        }
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1024;
        public static int height { get; private set; } = 768;
        public static Resolution[] resolutions
        {
            get
            {
                // Unity lists the modes the monitor supports; this stub always gives these six.
                return new[] { R(800, 600), R(1024, 768), R(1280, 720), R(1280, 800), R(1280, 1024), R(1920, 1080) };
            }
        }
        static Resolution R(int w, int h) { return new Resolution { width = w, height = h }; }
        /// <summary>
        /// The fullscreen flag is ignored and the size applies at once, whereas Unity also switches
        /// window mode.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
    }

    public static class Debug
    {
        public static Action<string> output = Console.WriteLine;
        public static void Log(object message) { output?.Invoke(message == null ? "Null" : message.ToString()); }
    }

    public static class GUI
    {
        // Nothing is drawn.
        public static void Label(Rect position, string text) { }
    }

    // Reads a file:// url from disk at once; the texture is named after the file.
    public class WWW
    {
        public bool isDone { get; private set; }
        public Texture2D texture { get; private set; }
        /// <summary>
        /// Unity's WWW fetches any URL in the background and decodes the image. Here only a local
        /// path is read, at once, and the texture is an empty 0 by 0 one named after the file. A
        /// missing file leaves texture null with isDone still true.
        /// </summary>
        public WWW(string url)
        {
            string path = url.StartsWith("file://") ? url.Substring(7) : url;
            if (File.Exists(path))
            {
                File.ReadAllBytes(path);
                texture = new Texture2D(0, 0) { name = Path.GetFileNameWithoutExtension(path) };
            }
            isDone = true;
        }
    }
}
