// Stand-in for the Unity engine: Transform (a hierarchy of position, rotation and scale).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Vector3 lp, ls = Vector3.one;
        internal Quaternion lr = Quaternion.identity;
        internal Transform par;
        internal List<Transform> kids = new List<Transform>();

        public Vector3 localPosition { get { return lp; } set { lp = value; } }
        public Vector3 localScale { get { return ls; } set { ls = value; } }
        public Vector3 position
        {
            get { return par is null ? lp : par.TransformPoint(lp); }
            set { lp = par is null ? value : par.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return par is null ? lr : par.rotation * lr; }
            set { lr = par is null ? value.Normalized() : Quaternion.Inverse(par.rotation) * value.Normalized(); }
        }
        public Vector3 eulerAngles { get { return rotation.ToEuler(); } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return lr.ToEuler(); } set { lr = Quaternion.Euler(value); } }
        /// <summary>
        /// lossyScale, TransformPoint and InverseTransformPoint are internal in this stub, while
        /// Unity makes them public.
        /// </summary>
        internal Vector3 lossyScale { get { return par is null ? ls : Vector3.Scale(par.lossyScale, ls); } }

        internal Vector3 TransformPoint(Vector3 p)
        {
            Vector3 v = lr * Vector3.Scale(ls, p) + lp;
            return par is null ? v : par.TransformPoint(v);
        }
        internal Vector3 InverseTransformPoint(Vector3 p)
        {
            if (!(par is null)) p = par.InverseTransformPoint(p);
            return Vector3.Unscale(Quaternion.Inverse(lr) * (p - lp), ls);
        }

        // Setting the parent keeps the world position and rotation, as in Unity.
        public Transform parent
        {
            get { return par; }
            set
            {
                Vector3 p = position, s = lossyScale; Quaternion r = rotation;
                if (!(par is null)) par.kids.Remove(this);
                par = value;
                if (!(value is null)) value.kids.Add(this);
                position = p; rotation = r;
                ls = par is null ? s : Vector3.Unscale(s, par.lossyScale);
            }
        }
        public int childCount { get { return kids.Count; } }
        /// <summary>
        /// An index out of range throws ArgumentOutOfRangeException from the list here, while Unity
        /// throws a UnityException, "Transform child out of bounds".
        /// </summary>
        public Transform GetChild(int index) { return kids[index]; }

        // Moves along the object's own axes (scale not applied).
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
        public void Translate(Vector3 translation) { position = position + rotation * translation; }

        internal Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                if (part.Length == 0) continue;
                t = t.kids.Find(k => k.name == part);
                if (t is null) return null;
            }
            return t;
        }
        internal override void CopyFrom(Component src, Dictionary<Object, Object> map)
        {
            Transform s = (Transform)src;
            lp = s.lp; lr = s.lr; ls = s.ls;
        }
    }
}
