// Stand-in for the Unity engine: renderers, meshes, materials, textures, text meshes and
// particle systems. Nothing is drawn: the host lists what would be (see Object.FindObjectsOfType).
// Stand-in addition: new Material() (Unity makes them from a shader).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material mat;
        public bool enabled { get; set; } = true;
        public Material sharedMaterial { get { return mat; } set { mat = value; } }
        // As in Unity, reading material gives this renderer its own copy of a shared material.
        public Material material
        {
            get { if (mat != null && mat.owner != this) mat = new Material(mat) { owner = this }; return mat; }
            set { mat = value; }
        }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh { get; set; } }

    public class MeshFilter : Component
    {
        Mesh m;
        public Mesh sharedMesh { get { return m; } set { m = value; } }
        // As in Unity, reading mesh gives this filter its own copy of a shared mesh.
        public Mesh mesh
        {
            // The copy keeps only name and uv; Unity's copy keeps all of the mesh data.
            get { if (m != null && m.owner != this) m = new Mesh { name = m.name, uvs = m.uvs, owner = this }; return m; }
            set { m = value; }
        }
    }

    public class Mesh : Object
    {
        internal MeshFilter owner;
        internal Vector2[] uvs = new Vector2[0];
        public Vector2[] uv { get { return (Vector2[])uvs.Clone(); } set { uvs = value == null ? new Vector2[0] : (Vector2[])value.Clone(); } }
    }

    public class Material : Object
    {
        internal Renderer owner;
        Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Material() { }
        internal Material(Material source)
        {
            name = source.name;
            textures = new Dictionary<string, Texture>(source.textures);
            colors = new Dictionary<string, Color>(source.colors);
        }
        public Texture mainTexture
        {
            get { return textures.TryGetValue("_MainTex", out Texture t) ? t : null; }
            set { SetTexture("_MainTex", value); }
        }
        public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
        public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
    }

    public class Texture : Object { }
    public class Texture2D : Texture
    {
        /// <summary>
        /// Width and height are ignored here; Unity's Texture2D takes that size.
        /// </summary>
        public Texture2D(int width, int height) { }
    }

    public class TextMesh : Component
    {
        public string text { get; set; } = "";
    }

    // No particles are simulated: the system only knows whether it plays.
    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play(bool withChildren = true) { Set(true, withChildren); }
        public void Stop(bool withChildren = true) { Set(false, withChildren); }
        public void Clear(bool withChildren = true) { }
        void Set(bool play, bool withChildren)
        {
            if (!withChildren) { isPlaying = play; return; }
            foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>()) p.isPlaying = play;
        }
    }
}
