// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour, MonoBehaviour.
// Stand-in additions: GameObject.Prefab(name) makes a prefab root (kept out of the scene, no
// messages until instantiated; children parented under it are part of the prefab).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string _name = "";
        internal bool destroyed;
        public virtual string name { get { return _name; } set { _name = value; } }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            if (a is null && b is null) return true;
            if (b is null) return a.destroyed;
            if (a is null) return b.destroyed;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object ob ? this == ob : o == null && destroyed; }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        /// <summary>
        /// Unity prints the type's full name, as in "Cube (UnityEngine.GameObject)", while this
        /// stub uses the short type name.
        /// </summary>
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static Object Instantiate(Object original) { return World.Clone(original, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return World.Clone(original, position, rotation); }
        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { if (!(obj is null)) World.destroys.Add(new Due(obj, World.time + t)); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject g = target as GameObject ?? (target as Component)?.gameObject;
            // Unity acts only on root objects and warns when given a child, while this stub marks
            // the root of the given object's hierarchy as persistent.
            if (!(g is null)) g.Root.persistent = true;
        }
        // The objects of type T in the scene (game objects and their components, scene order).
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> list = new List<T>();
            foreach (GameObject g in World.Scene())
            {
                if (g is T gt) list.Add(gt);
                foreach (Component c in g.comps) if (c is T t && !c.destroyed) list.Add(t);
            }
            return list.ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> comps = new List<Component>();
        internal bool prefab, persistent;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool register)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            if (register) World.objects.Add(this);
        }
        // Stand-in addition: a prefab root, kept out of the scene.
        public static GameObject Prefab(string name) { return new GameObject(name, false) { prefab = true }; }

        internal void Attach(Component c) { c.go = this; comps.Add(c); }
        internal GameObject Root { get { Transform t = transform; while (!(t.par is null)) t = t.par; return t.gameObject; } }
        internal bool InScene { get { return !destroyed && !Root.prefab; } }

        public T AddComponent<T>() where T : Component
        {
            T c = (T)Activator.CreateInstance(typeof(T), true);
            Attach(c);
            if (InScene && !World.building) World.Awake(new List<Component> { c });
            return c;
        }
        public T GetComponent<T>()
        {
            foreach (Component c in comps) if (c is T t && !c.destroyed) return t;
            return default(T);
        }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // An undefined tag just finds nothing here and gives null, unlike Unity, which throws
            // for a tag that is not defined.
            foreach (GameObject g in World.Scene()) if (g.tag == tag) return g;
            return null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return World.Scene().FindAll(g => g.tag == tag).ToArray();
        }
        // The first scene object with that name (used by the host).
        public static GameObject Find(string name) { return World.Scene().Find(g => g.name == name); }
    }

    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken, started;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public Renderer renderer { get { return go.GetComponent<Renderer>(); } }
        public Collider collider { get { return go.GetComponent<Collider>(); } }
        public Animation animation { get { return go.GetComponent<Animation>(); } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default(T);
        }
        public T[] GetComponentsInChildren<T>()
        {
            List<T> list = new List<T>();
            Collect(transform, list);
            return list.ToArray();
        }
        static void Collect<T>(Transform t, List<T> list)
        {
            foreach (Component c in t.gameObject.comps) if (c is T x && !c.destroyed) list.Add(x);
            foreach (Transform k in t.kids) Collect(k, list);
        }

        // Instantiate: a shallow copy of the fields; references into the copied tree (also in
        // arrays and lists) go to the copies; delegates (event subscriptions) are not copied.
        internal virtual void CopyFrom(Component src, Dictionary<Object, Object> map)
        {
            for (Type t = GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!typeof(Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(this, Remap(f.GetValue(src), map));
            if (this is Behaviour b) b.enabled = ((Behaviour)src).enabled;
        }
        internal static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out Object n) ? n : o;
            if (v is Array a)
            {
                Array c = (Array)a.Clone();
                for (int i = 0; i < c.Length; i++) c.SetValue(Remap(c.GetValue(i), map), i);
                return c;
            }
            if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList c = (IList)Activator.CreateInstance(v.GetType());
                foreach (object e in l) c.Add(Remap(e, map));
                return c;
            }
            return v;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public bool useGUILayout { get; set; } = true;

        // Lifecycle messages, found by name (public or private, inherited: the most derived one).
        internal enum Msg { Awake, Start, Update, FixedUpdate, OnGUI, OnDestroy, OnApplicationQuit }
        static readonly Dictionary<Type, MethodInfo[]> table = new Dictionary<Type, MethodInfo[]>();
        Action[] bound;
        internal bool Has(Msg m) { return Methods(GetType())[(int)m] != null; }
        internal void Send(Msg m)
        {
            if (bound == null) bound = new Action[7];
            int i = (int)m;
            MethodInfo mi = Methods(GetType())[i];
            if (mi == null) return;
            if (bound[i] == null) bound[i] = (Action)Delegate.CreateDelegate(typeof(Action), this, mi);
            try { bound[i](); }
            catch (Exception e)
            {
                // Unity logs an exception as an error with its stack trace, while this stub writes
                // one line through Debug.Log.
                Debug.Log("Exception in " + GetType().Name + "." + m + ": " + e.GetType().Name + ": " + e.Message
                    + (e.TargetSite != null ? " (at " + e.TargetSite.DeclaringType?.Name + "." + e.TargetSite.Name + ")" : ""));
            }
        }
        /// <summary>
        /// Only the seven messages of Msg are looked up, while Unity also sends others such as
        /// OnEnable and LateUpdate.
        /// </summary>
        static MethodInfo[] Methods(Type type)
        {
            if (table.TryGetValue(type, out MethodInfo[] ms)) return ms;
            ms = new MethodInfo[7];
            for (int i = 0; i < 7; i++)
                for (Type t = type; t != typeof(MonoBehaviour) && ms[i] == null; t = t.BaseType)
                    ms[i] = t.GetMethod(((Msg)i).ToString(), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            return table[type] = ms;
        }
    }
}
