// Stand-in for Unity's Camera, Ray, Plane, Physics, RaycastHit, LayerMask and the 2D cast the code
// makes. The ray casts hit nothing: there are no colliders.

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
        public Matrix4x4 projectionMatrix;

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

        float TanHalf { get { return Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f); } }

        /// <summary>Perspective projection of the camera's transform (scale ignored); z is the distance along forward.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            // The orthographic flag and projectionMatrix are ignored here and every camera is
            // projected in perspective; Unity projects orthographic cameras without dividing by
            // depth.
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
            // The ray starts at the camera's position, not on the near clip plane as in Unity, and
            // orthographic cameras still get diverging rather than parallel rays.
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

    public class Collider : Component { }

    public static class Physics
    {
        public const int DefaultRaycastLayers = -5;

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            RaycastHit[] hits = RaycastAll(ray, maxDistance, layerMask);
            hitInfo = hits.Length > 0 ? hits[0] : new RaycastHit();
            return hits.Length > 0;
        }

        /// <summary>There are no colliders in the stand-in: nothing is hit.</summary>
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) { return new RaycastHit[0]; }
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
