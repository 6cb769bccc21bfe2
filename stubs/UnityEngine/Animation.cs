// Stand-in for the Unity engine: legacy Animation with clips of position curves. Each frame a
// playing state advances by speed x deltaTime and samples its curves onto the transforms; a
// clip that does not loop stops at its end (and rewinds, as WrapMode.Once does in Unity).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unity's WrapMode also has PingPong and ClampForever. Here Advance treats every mode other
    /// than Loop, Default included, as play once, stop and rewind.
    /// </summary>
    public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

    public struct Keyframe
    {
        public float time, value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    // Linear between keys, held before the first and after the last.
    public class AnimationCurve
    {
        readonly Keyframe[] keys;
        public AnimationCurve(params Keyframe[] keys)
        {
            this.keys = (Keyframe[])keys.Clone();
            Array.Sort(this.keys, (a, b) => a.time.CompareTo(b.time));
        }
        internal float End { get { return keys.Length == 0 ? 0 : keys[keys.Length - 1].time; } }
        /// <summary>
        /// Unity interpolates between keys with each key's tangents, giving a cubic curve. This
        /// stub draws straight lines, so values between keys can differ from Unity's unless those
        /// tangents are linear.
        /// </summary>
        internal float Evaluate(float time)
        {
            if (keys.Length == 0) return 0;
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
                if (time <= keys[i].time)
                {
                    Keyframe a = keys[i - 1], b = keys[i];
                    return b.time <= a.time ? b.value : a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time);
                }
            return keys[keys.Length - 1].value;
        }
    }

    public class AnimationClip : Object
    {
        class Binding { public string path, property; public AnimationCurve curve; }
        readonly List<Binding> curves = new List<Binding>();
        public WrapMode wrapMode { get; set; }
        public float length { get { float l = 0; foreach (Binding b in curves) l = Math.Max(l, b.curve.End); return l; } }

        // Bindings: "localPosition.x/y/z" of the Transform at relativePath ("" = the animated
        // object itself; a path that leads nowhere is ignored when sampling, as in Unity).
        public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
        {
            // Unity's SetCurve accepts any animatable property of any component type. This stub
            // throws NotSupportedException for everything but the Transform localPosition axes.
            if (type != typeof(Transform) || !propertyName.StartsWith("localPosition."))
                throw new NotSupportedException("stand-in clips animate Transform localPosition.x/y/z, not " + propertyName);
            curves.RemoveAll(b => b.path == relativePath && b.property == propertyName);
            if (curve != null) curves.Add(new Binding { path = relativePath, property = propertyName, curve = curve });
        }
        internal void Sample(Transform root, float time)
        {
            foreach (Binding b in curves)
            {
                Transform t = root.Find(b.path);
                if (t is null) continue;
                float v = b.curve.Evaluate(time);
                char axis = b.property[b.property.Length - 1];
                t.lp = new Vector3(axis == 'x' ? v : t.lp.x, axis == 'y' ? v : t.lp.y, axis == 'z' ? v : t.lp.z);
            }
        }
    }

    public class AnimationState
    {
        internal AnimationClip clip;
        internal bool playing;
        public float time { get; set; }
        public float speed { get; set; } = 1f;
        public float length { get { return clip.length; } }
    }

    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState { clip = clip }; }
        public AnimationState this[string name] { get { return states.TryGetValue(name, out AnimationState s) ? s : null; } }
        public bool isPlaying { get { foreach (AnimationState s in states.Values) if (s.playing) return true; return false; } }

        // Plays that state (from its current time) and stops the others.
        public bool Play(string animation)
        {
            if (!states.TryGetValue(animation, out AnimationState state)) return false;
            foreach (AnimationState s in states.Values) if (s != state) { s.playing = false; s.time = 0; }
            state.playing = true;
            return true;
        }
        public void Stop() { foreach (AnimationState s in states.Values) { s.playing = false; s.time = 0; } }

        internal void Advance(float deltaTime)
        {
            foreach (AnimationState s in new List<AnimationState>(states.Values))
            {
                if (!s.playing) continue;
                s.time += s.speed * deltaTime;
                float len = s.length;
                if (s.clip.wrapMode == WrapMode.Loop)
                    s.clip.Sample(transform, len > 0 ? (s.time % len + len) % len : 0);
                else if (s.time >= len && s.speed > 0 || s.time < 0)
                {
                    s.clip.Sample(transform, s.time < 0 ? 0 : len);
                    s.playing = false; s.time = 0;
                }
                else s.clip.Sample(transform, s.time);
            }
        }
        internal override void CopyFrom(Component src, Dictionary<Object, Object> map)
        {
            enabled = ((Animation)src).enabled;
            foreach (var kv in ((Animation)src).states) AddClip(kv.Value.clip, kv.Key);
        }
    }
}
