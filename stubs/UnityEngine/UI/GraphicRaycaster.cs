// Stand-in for Unity's GraphicRaycaster: hits the raycast-target graphics of its canvas whose
// rectangle the pointer's ray (or, with no camera, the screen point) falls in.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class GraphicRaycaster : BaseRaycaster
    {
        public enum BlockingObjects { None = 0, TwoD = 1, ThreeD = 2, All = 3 }

        public bool ignoreReversedGraphics = true;
        /// <summary>
        /// blockingObjects and m_BlockingMask are never read in this stub, so no 2D or 3D physics
        /// hit blocks a graphic. Unity stops at graphics that lie behind the nearest blocking
        /// collider.
        /// </summary>
        public BlockingObjects blockingObjects = BlockingObjects.None;
        [SerializeField]
        protected LayerMask m_BlockingMask = -1;
        Canvas canvasValue;

        Canvas canvas { get { return canvasValue != null ? canvasValue : (canvasValue = GetComponent<Canvas>()); } }

        public override int sortOrderPriority
        {
            get { return canvas != null && canvas.renderMode == RenderMode.ScreenSpaceOverlay ? canvas.sortingOrder : base.sortOrderPriority; }
        }

        public override Camera eventCamera
        {
            get
            {
                if (canvas == null || canvas.renderMode == RenderMode.ScreenSpaceOverlay
                    || (canvas.renderMode == RenderMode.ScreenSpaceCamera && canvas.worldCamera == null)) return null;
                return canvas.worldCamera != null ? canvas.worldCamera : Camera.main;
            }
        }

        public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            if (canvas == null) return;
            Camera cam = eventCamera;
            Vector3[] corners = new Vector3[4];
            List<RaycastResult> hits = new List<RaycastResult>();
            foreach (Graphic g in GraphicRegistry.GetGraphicsForCanvas(canvas))
            {
                int depth = g.depth;
                if (depth == -1 || !g.raycastTarget || g.rectTransform == null) continue;
                g.rectTransform.GetWorldCorners(corners);
                float distance = 0;
                Vector3 world;
                // With no camera this stub does no reversed-graphic test. Unity, when
                // ignoreReversedGraphics is set, also skips a graphic that faces away from the
                // screen.
                if (cam == null)
                {
                    Vector2 p = eventData.position;
                    if (p.x < corners[0].x || p.x > corners[2].x || p.y < corners[0].y || p.y > corners[2].y) continue;
                    world = new Vector3(p.x, p.y, corners[0].z);
                }
                else
                {
                    Ray ray = cam.ScreenPointToRay(new Vector3(eventData.position.x, eventData.position.y, 0));
                    if (!HitRect(corners, ray.origin, ray.direction, out distance)) continue;
                    if (ignoreReversedGraphics && Vector3.Dot(g.transform.forward, ray.direction) <= 0) continue;
                    world = ray.origin + ray.direction * distance;
                }
                if (!g.Raycast(eventData.position, cam)) continue;
                hits.Add(new RaycastResult
                {
                    gameObject = g.gameObject, module = this, distance = distance, worldPosition = world,
                    screenPosition = eventData.position, depth = depth,
                    sortingLayer = canvas.sortingLayerID, sortingOrder = canvas.sortingOrder
                });
            }
            hits.Sort((a, b) => b.depth.CompareTo(a.depth));
            foreach (RaycastResult r in hits)
            {
                RaycastResult h = r;
                h.index = resultAppendList.Count;
                resultAppendList.Add(h);
            }
        }

        /// <summary>Where a ray meets the rectangle of the four world corners (bottom-left, top-left,
        /// top-right, bottom-right), in front of its origin.</summary>
        static bool HitRect(Vector3[] c, Vector3 origin, Vector3 direction, out float distance)
        {
            distance = 0;
            Vector3 u = c[3] - c[0], v = c[1] - c[0];
            Vector3 n = new Vector3(u.y * v.z - u.z * v.y, u.z * v.x - u.x * v.z, u.x * v.y - u.y * v.x);
            float denom = Vector3.Dot(n, direction);
            if (denom == 0) return false;
            distance = Vector3.Dot(n, c[0] - origin) / denom;
            if (distance <= 0) return false;
            Vector3 d = origin + direction * distance - c[0];
            float du = Vector3.Dot(d, u), dv = Vector3.Dot(d, v);
            return du >= 0 && du <= u.sqrMagnitude && dv >= 0 && dv <= v.sqrMagnitude;
        }
    }
}
