// Stand-in for the Unity engine: Camera (a simple perspective/orthographic model over the whole
// screen), Physics.Raycast against box colliders, Collider, BoxCollider, RaycastHit, and the
// UnityEngine.EventSystems namespace that files import.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public bool orthographic;
        public float orthographicSize = 5f;
        public Color backgroundColor;

        /// <summary>The first enabled, active camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get { return EngineHost.cameras.FirstOrDefault(c => !c.destroyed && c.enabled && c.owner.InScene && c.owner.activeInHierarchy && c.owner.tag == "MainCamera"); }
        }

        public bool isOrthoGraphic
        {
            get { return orthographic; }
            set { orthographic = value; }
        }

        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }
        public float aspect { get { return (float)pixelWidth / pixelHeight; } }

        /// <summary>Half the visible width and height at the given distance along the view axis.</summary>
        private void HalfExtents(float depth, out float halfWidth, out float halfHeight)
        {
            halfHeight = orthographic ? orthographicSize : depth * (float)Math.Tan(fieldOfView * Math.PI / 360);
            halfWidth = halfHeight * aspect;
        }

        /// <summary>A ray from the near plane through the screen point (pixels, origin bottom-left).</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float nx = position.x / pixelWidth * 2 - 1, ny = position.y / pixelHeight * 2 - 1;
            Quaternion rot = transform.rotation;
            Vector3 eye = transform.position;
            if (orthographic)
            {
                HalfExtents(0, out float w, out float h);
                return new Ray(eye + rot * new Vector3(nx * w, ny * h, nearClipPlane), rot * Vector3.forward);
            }
            HalfExtents(1, out float hw, out float hh);
            var dir = new Vector3(nx * hw, ny * hh, 1);
            return new Ray(eye + rot * (dir * nearClipPlane), (rot * dir).normalized);
        }

        /// <summary>Screen pixels of a world point; z is its distance along the view axis.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            HalfExtents(local.z, out float hw, out float hh);
            return new Vector3((local.x / hw + 1) * 0.5f * pixelWidth, (local.y / hh + 1) * 0.5f * pixelHeight, local.z);
        }

        /// <summary>The world point at screen pixel (x, y) and distance z along the view axis.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            HalfExtents(position.z, out float hw, out float hh);
            var local = new Vector3((position.x / pixelWidth * 2 - 1) * hw, (position.y / pixelHeight * 2 - 1) * hh, position.z);
            return transform.position + transform.rotation * local;
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;

        /// <summary>Distance along a unit direction to where the ray enters the collider (not from inside).</summary>
        internal virtual bool Intersect(Vector3 origin, Vector3 direction, out float distance)
        {
            distance = 0;
            return false;
        }
    }

    /// <summary>A box of `size` around `center`, in the object's local space.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        internal override bool Intersect(Vector3 origin, Vector3 direction, out float distance)
        {
            distance = 0;
            Vector3 o = transform.InverseTransformPoint(origin);
            Vector3 d = transform.InverseTransformPoint(origin + direction) - o;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z };
            float[] lo = { center.x - size.x / 2, center.y - size.y / 2, center.z - size.z / 2 };
            float[] hi = { center.x + size.x / 2, center.y + size.y / 2, center.z + size.z / 2 };
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (!float.IsFinite(os[i]) || !float.IsFinite(ds[i]))
                    return false;
                if (Math.Abs(ds[i]) < 1e-12f)
                {
                    if (os[i] < lo[i] || os[i] > hi[i])
                        return false;
                    continue;
                }
                float t1 = (lo[i] - os[i]) / ds[i], t2 = (hi[i] - os[i]) / ds[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
                if (near > far)
                    return false;
            }
            if (near < 0 || float.IsInfinity(near))
                return false;
            distance = near;
            return true;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public static class Physics
    {
        public const int IgnoreRaycastLayer = 1 << 2;
        public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;

        /// <summary>The nearest enabled collider on an active object whose layer is in layerMask.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = default(RaycastHit);
            Vector3 origin = ray.origin, dir = ray.direction.normalized;
            float best = maxDistance;
            bool hit = false;
            foreach (Collider c in EngineHost.colliders.ToArray())
            {
                if (c.destroyed || !c.enabled || !c.owner.InScene || !c.owner.activeInHierarchy || (layerMask & (1 << c.owner.layer)) == 0)
                    continue;
                if (c.Intersect(origin, dir, out float d) && d <= best)
                {
                    best = d;
                    hit = true;
                    hitInfo = new RaycastHit { collider = c, distance = d, point = origin + dir * d };
                }
            }
            return hit;
        }
    }
}

namespace UnityEngine.EventSystems
{
}
