// Game-typed helpers the scene builders share: a GUI button with its collider, a number line,
// the GUI camera with ControllerInput, the screen fade, the panel loader, the kept sound object.
using System;
using UnityEngine;
using static Helpers;

public static class GameHelpers
{
    // A button (MGUIButton or a subclass) on the GUI layer, seen by CameraGUI: a placeholder look
    // named after it and a box collider.
    public static T Button<T>(string name, GameObject parent, Vector3 position, int id = 0) where T : MGUIButton
    {
        GameObject g = Make(name, parent, position, "GUI");
        Look(g, name);
        Box(g);
        T b = g.AddComponent<T>();
        b.ButtonID = id;
        return b;
    }
    public static MGUIButton Button(string name, GameObject parent, Vector3 position, int id = 0)
    {
        return Button<MGUIButton>(name, parent, position, id);
    }

    // A number shown as a line of digit meshes: children "digit0".. with meshes "0".."9" and one
    // material per MGUINumberColor (named name + "Default" ...).
    public static MGUINumberCollectionLine NumberLine(string name, GameObject parent, Vector3 position, int digits = 4, string layer = "GUI")
    {
        GameObject g = Make(name, parent, position, layer);
        MGUINumberCollectionLine line = g.AddComponent<MGUINumberCollectionLine>();
        line.numbers = new Mesh[10];
        for (int i = 0; i < 10; i++) line.numbers[i] = NewMesh(i.ToString());
        string[] colors = Enum.GetNames(typeof(MGUINumberColor));
        line.materials = new Material[colors.Length];
        for (int i = 0; i < colors.Length; i++) line.materials[i] = NewMaterial("number" + colors[i], "numbers");
        line.digits = new MeshFilter[digits];
        for (int i = 0; i < digits; i++)
        {
            GameObject d = Make("digit" + i, g, V(i * 0.5f, 0, 0), layer);
            Look(d, "0", line.materials[0].name, "numbers").enabled = false;
            line.digits[i] = d.GetComponent<MeshFilter>();
        }
        return line;
    }

    // The GUI camera (tag CameraGUI, looking along +z from z=-10) with ControllerInput.
    public static Camera GuiCamera()
    {
        Camera c = NewCamera("CameraGUI", "CameraGUI", V(0, 0, -10), V(0, 0, 0));
        c.gameObject.AddComponent<ControllerInput>();
        return c;
    }

    // The main camera (tag MainCamera) looking down at the scene from above and behind.
    public static Camera MainCamera()
    {
        return NewCamera("Main Camera", "MainCamera", V(0, 20, -10), V(60, 0, 0));
    }

    // The black quad fading the screen; startFade: the scene fades in.
    public static ScreenFade Fade(bool startFade = true)
    {
        GameObject g = Make("ScreenFade", null, V(0, 0, -9), "GUI");
        Look(g, "screenFade");
        ScreenFade f = g.AddComponent<ScreenFade>();
        f.startFade = startFade;
        return f;
    }

    // MGUIPanelLoader with one prefab per MGUIPanels value: a placeholder named after it, unless
    // given (e.g. the level's Congratulations panel).
    public static MGUIPanelLoader PanelLoader(params GameObject[] given)
    {
        MGUIPanelLoader loader = Make("MGUIPanelLoader").AddComponent<MGUIPanelLoader>();
        string[] names = Enum.GetNames(typeof(MGUIPanels));
        loader.panels = new GameObject[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            loader.panels[i] = Array.Find(given, p => p.name == names[i]);
            if (loader.panels[i] == null)
            {
                loader.panels[i] = Prefab(names[i]);
                Look(Make("panel" + names[i], loader.panels[i], V(0, 0, -1), "GUI"), "panel" + names[i]);
            }
        }
        return loader;
    }
}
