// Stand-in for the Unity engine: cameras (one perspective projection), rays, box colliders,
// Physics.Raycast, layers, and a NavMesh without a baked mesh (paths are straight lines).
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;   // vertical, degrees

        public static Camera main
        {
            get
            {
                foreach (GameObject g in World.Scene())
                    if (g.tag == "MainCamera") { Camera c = g.GetComponent<Camera>(); if (c != null && c.enabled) return c; }
                return null;
            }
        }
        float TanHalf { get { return (float)Math.Tan(fieldOfView * Math.PI / 360.0); } }
        static float Aspect { get { return (float)Screen.width / Screen.height; } }

        // Screen pixels from the bottom left; z is the depth along the camera's forward axis.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float d = Math.Abs(v.z) < 1e-6f ? 1e-6f : v.z;
            return new Vector3((v.x / (d * TanHalf * Aspect) + 1f) * 0.5f * Screen.width,
                               (v.y / (d * TanHalf) + 1f) * 0.5f * Screen.height, v.z);
        }
        // The inverse: a ray from the camera's position through that screen point.
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 v = new Vector3((position.x / Screen.width * 2f - 1f) * TanHalf * Aspect,
                                    (position.y / Screen.height * 2f - 1f) * TanHalf, 1f);
            return new Ray(transform.position, transform.rotation * v);
        }
    }

    public struct Ray
    {
        internal Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 GetPoint(float distance) { return origin + direction * distance; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        internal virtual bool Hit(Ray ray, out float distance) { distance = 0; return false; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        // The ray taken into the box's local space (rotation and scale of the hierarchy), slab test.
        internal override bool Hit(Ray ray, out float distance)
        {
            Vector3 o = transform.InverseTransformPoint(ray.origin);
            Vector3 d = transform.InverseTransformPoint(ray.origin + ray.direction) - o;
            Vector3 min = center - size * 0.5f, max = center + size * 0.5f;
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            distance = 0;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9f) { if (o[i] < min[i] || o[i] > max[i]) return false; continue; }
                float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
                if (near > far) return false;
            }
            distance = near;
            return near >= 0;   // a ray starting inside the box does not hit it
        }
    }

    public static class Physics
    {
        // The nearest enabled collider on a layer of the mask within the distance.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
        {
            hitInfo = new RaycastHit();
            float best = distance;
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
                if (c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0 && c.Hit(ray, out float d) && (hitInfo.collider == null ? d <= best : d < best))
                { best = d; hitInfo.collider = c; }
            return hitInfo.collider != null;
        }
    }

    public struct LayerMask
    {
        // "Job" and "GUI" are the game's user layers.
        public static int NameToLayer(string layerName)
        {
            switch (layerName)
            {
                case "Default": return 0;
                case "Job": return 8;
                case "GUI": return 9;
                default: return -1;
            }
        }
    }

    public class NavMeshPath
    {
        public Vector3[] corners { get; internal set; } = new Vector3[0];
    }

    public static class NavMesh
    {
        // No baked navigation mesh here: the path goes straight from the start to the end.
        public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int passableMask, NavMeshPath path)
        {
            path.corners = new[] { sourcePosition, targetPosition };
            return true;
        }
    }
}
