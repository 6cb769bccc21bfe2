// Helpers the scene builders share (engine only): objects, colliders, placeholder art, texts,
// sounds, cameras, clips and prefabs. Art is blank: a Mesh, Material and Texture named after
// what they stand for.
using UnityEngine;

public static class Helpers
{
    public static Vector3 V(float x, float y, float z) { return new Vector3(x, y, z); }

    // A game object; the position is local to the parent. layer is a layer name ("GUI", "Job").
    public static GameObject Make(string name, GameObject parent = null, Vector3 position = default(Vector3), string layer = null, string tag = null)
    {
        GameObject g = new GameObject(name);
        if (parent != null) g.transform.parent = parent.transform;
        g.transform.localPosition = position;
        if (layer != null) g.layer = LayerMask.NameToLayer(layer);
        if (tag != null) g.tag = tag;
        return g;
    }

    // A prefab root (kept out of the scene until instantiated); build its children under it.
    public static GameObject Prefab(string name) { return GameObject.Prefab(name); }

    public static BoxCollider Box(GameObject g, float x = 1f, float y = 1f, float z = 1f)
    {
        BoxCollider b = g.AddComponent<BoxCollider>();
        b.size = new Vector3(x, y, z);
        return b;
    }

    // A placeholder renderer: Mesh mesh, Material material (default: the mesh's name) showing
    // Texture texture (default: the material's name).
    public static MeshRenderer Look(GameObject g, string mesh, string material = null, string texture = null)
    {
        g.AddComponent<MeshFilter>().sharedMesh = NewMesh(mesh);
        MeshRenderer r = g.AddComponent<MeshRenderer>();
        r.sharedMaterial = NewMaterial(material ?? mesh, texture);
        return r;
    }
    public static Mesh NewMesh(string name)
    {
        return new Mesh { name = name, uv = new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(0, 1), new Vector2(1, 1) } };
    }
    public static Material NewMaterial(string name, string texture = null)
    {
        Material m = new Material { name = name };
        m.mainTexture = NewTexture(texture ?? name);
        return m;
    }
    public static Texture2D NewTexture(string name) { return new Texture2D(1, 1) { name = name }; }

    public static TextMesh Text(GameObject g, string text)
    {
        TextMesh t = g.AddComponent<TextMesh>();
        t.text = text;
        return t;
    }

    public static AudioClip NewSound(string name) { return AudioClip.Create(name, 44100, 1, 44100, false); }

    // A camera looking along its forward (+z after the rotation); tag "MainCamera" or "CameraGUI".
    public static Camera NewCamera(string name, string tag, Vector3 position, Vector3 euler, float fieldOfView = 60f)
    {
        GameObject g = Make(name, null, position, tag == "CameraGUI" ? "GUI" : null, tag);
        g.transform.eulerAngles = euler;
        Camera c = g.AddComponent<Camera>();
        c.fieldOfView = fieldOfView;
        return c;
    }

    // A clip moving the animated object through the points, evenly over length seconds. With no
    // points it moves nothing (its one curve is bound to a path that leads nowhere) but lasts length.
    public static AnimationClip NewClip(float length, bool loop, params Vector3[] points)
    {
        AnimationClip clip = new AnimationClip { wrapMode = loop ? WrapMode.Loop : WrapMode.Once };
        if (points.Length == 0)
        {
            clip.SetCurve("(none)", typeof(Transform), "localPosition.x", new AnimationCurve(new Keyframe(0, 0), new Keyframe(length, 0)));
            return clip;
        }
        Vector3[] ps = points.Length == 1 ? new[] { points[0], points[0] } : points;
        Keyframe[] x = new Keyframe[ps.Length], y = new Keyframe[ps.Length], z = new Keyframe[ps.Length];
        for (int i = 0; i < ps.Length; i++)
        {
            float t = length * i / (ps.Length - 1);
            x[i] = new Keyframe(t, ps[i].x); y[i] = new Keyframe(t, ps[i].y); z[i] = new Keyframe(t, ps[i].z);
        }
        clip.SetCurve("", typeof(Transform), "localPosition.x", new AnimationCurve(x));
        clip.SetCurve("", typeof(Transform), "localPosition.y", new AnimationCurve(y));
        clip.SetCurve("", typeof(Transform), "localPosition.z", new AnimationCurve(z));
        return clip;
    }
}
