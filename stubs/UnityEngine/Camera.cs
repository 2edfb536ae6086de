// Stand-in for Unity's Camera, Ray, Plane, Physics (ray casts against box colliders),
// RaycastHit, LayerMask and the 2D cast the code makes (which hits nothing: there are no 2D colliders).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public int eventMask = -1;
        public bool orthographic;
        public Rect rect = new Rect(0, 0, 1, 1);
        Matrix4x4? projection;

        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject g in GameObject.SceneObjects())
                {
                    if (!g.activeInHierarchy || g.tag != "MainCamera") continue;
                    Camera c = g.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }

        public int pixelWidth { get { return (int)(Screen.width * rect.width); } }
        public int pixelHeight { get { return (int)(Screen.height * rect.height); } }
        public float aspect { get { return pixelHeight == 0 ? 1f : (float)pixelWidth / pixelHeight; } }

        public Matrix4x4 projectionMatrix
        {
            get { return projection ?? Matrix4x4.Perspective(fieldOfView, aspect, nearClipPlane, farClipPlane); }
            set { projection = value; }
        }

        float TanHalf { get { return Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f); } }

        /// <summary>Perspective projection of the camera's transform (scale ignored); z is the distance along forward.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float z = p.z == 0 ? 1e-6f : p.z;
            float nx = p.x / (z * TanHalf * aspect), ny = p.y / (z * TanHalf);
            return new Vector3(Screen.width * rect.x + (nx + 1f) / 2f * pixelWidth, Screen.height * rect.y + (ny + 1f) / 2f * pixelHeight, p.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            float nx = (position.x - Screen.width * rect.x) / pixelWidth * 2f - 1f;
            float ny = (position.y - Screen.height * rect.y) / pixelHeight * 2f - 1f;
            Vector3 d = new Vector3(nx * TanHalf * aspect, ny * TanHalf, 1f);
            return new Ray(transform.position, transform.rotation * d);
        }
    }

    public struct Ray
    {
        Vector3 originValue, directionValue;

        public Ray(Vector3 origin, Vector3 direction) { originValue = origin; directionValue = direction.normalized; }

        public Vector3 origin { get { return originValue; } set { originValue = value; } }
        public Vector3 direction { get { return directionValue; } set { directionValue = value.normalized; } }

        public Vector3 GetPoint(float distance) { return originValue + directionValue * distance; }

        public override string ToString() { return "Origin: " + originValue + ", Dir: " + directionValue; }
    }

    public struct Plane
    {
        Vector3 normalValue;
        float distanceValue;

        public Plane(Vector3 inNormal, Vector3 inPoint)
        {
            normalValue = inNormal.normalized;
            distanceValue = -Vector3.Dot(normalValue, inPoint);
        }

        public Plane(Vector3 a, Vector3 b, Vector3 c)
        {
            normalValue = Vector3.Cross(b - a, c - a).normalized;
            distanceValue = -Vector3.Dot(normalValue, a);
        }

        public Vector3 normal { get { return normalValue; } }
        public float distance { get { return distanceValue; } }

        /// <summary>As Unity: false and enter 0 when parallel; false with a negative enter when the plane is behind.</summary>
        public bool Raycast(Ray ray, out float enter)
        {
            float vdot = Vector3.Dot(ray.direction, normalValue);
            float ndot = -Vector3.Dot(ray.origin, normalValue) - distanceValue;
            if (Mathf.Approximately(vdot, 0f)) { enter = 0f; return false; }
            enter = ndot / vdot;
            return enter > 0f;
        }
    }

    public struct LayerMask
    {
        int mask;

        public int value { get { return mask; } set { mask = value; } }

        public static implicit operator int(LayerMask m) { return m.mask; }
        public static implicit operator LayerMask(int i) { return new LayerMask { mask = i }; }
    }

    public struct RaycastHit
    {
        public float distance { get; internal set; }
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public class Collider : Component
    {
        public bool enabled = true;

        /// <summary>Distance along the ray to the hit, or false.</summary>
        internal virtual bool Cast(Ray ray, out float distance) { distance = 0; return false; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        /// <summary>Slab test in the collider's local space.</summary>
        internal override bool Cast(Ray ray, out float distance)
        {
            distance = 0;
            Vector3 o = transform.InverseTransformPoint(ray.origin) - center;
            Vector3 d = transform.InverseTransformPoint(ray.origin + ray.direction) - center - o;
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                float oi = i == 0 ? o.x : i == 1 ? o.y : o.z, di = i == 0 ? d.x : i == 1 ? d.y : d.z;
                float h = (i == 0 ? size.x : i == 1 ? size.y : size.z) / 2f;
                if (Math.Abs(di) < 1e-9f) { if (oi < -h || oi > h) return false; continue; }
                float t1 = (-h - oi) / di, t2 = (h - oi) / di;
                if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
                tmin = Math.Max(tmin, t1);
                tmax = Math.Min(tmax, t2);
                if (tmin > tmax) return false;
            }
            float tl = tmin >= 0 ? tmin : tmax;
            if (tl < 0) return false;
            Vector3 hit = transform.TransformPoint(o + d * tl + center);
            distance = (hit - ray.origin).magnitude;
            return true;
        }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = -5;

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            RaycastHit[] hits = RaycastAll(ray, maxDistance, layerMask);
            hitInfo = hits.Length > 0 ? hits[0] : new RaycastHit();
            return hits.Length > 0;
        }

        /// <summary>Hits on enabled colliders of active objects in the mask, nearest first.</summary>
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            foreach (GameObject g in GameObject.SceneObjects())
            {
                if (!g.activeInHierarchy || (layerMask & (1 << g.layer)) == 0) continue;
                foreach (Collider c in g.GetComponents<Collider>())
                {
                    if (c.enabled && c.Cast(ray, out float d) && d <= maxDistance) hits.Add(new RaycastHit { collider = c, distance = d });
                }
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }
    }

    public class Collider2D : Component { }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public float fraction { get; internal set; }
    }

    public static class Physics2D
    {
        /// <summary>There are no 2D colliders in the stand-in: nothing is hit.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) { return new RaycastHit2D(); }
    }
}
