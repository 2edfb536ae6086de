// Stand-in for Unity's event data: BaseEventData, PointerEventData and RaycastResult.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        /// <summary>
        /// The event system is dropped, and there is no used flag or selectedObject as in Unity's
        /// event data.
        /// </summary>
        public BaseEventData(EventSystem eventSystem) { }

        /// <summary>Nothing to clear: the pointer state stays.</summary>
        public virtual void Reset() { }
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left = 0, Right = 1, Middle = 2 }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }

        public GameObject pointerEnter;
        public GameObject lastPress { get; private set; }
        public GameObject rawPointerPress;
        public GameObject pointerDrag;
        public RaycastResult pointerCurrentRaycast;
        public RaycastResult pointerPressRaycast;
        public List<GameObject> hovered = new List<GameObject>();
        public bool eligibleForClick;
        public int pointerId;
        public Vector2 position;
        public Vector2 delta;
        public Vector2 pressPosition;
        public float clickTime;
        public int clickCount;
        public bool useDragThreshold = true;
        public bool dragging;
        public InputButton button = InputButton.Left;

        GameObject press;

        /// <summary>Setting a new press keeps the old one as lastPress.</summary>
        public GameObject pointerPress
        {
            get { return press; }
            set { if (press != value) { lastPress = press; press = value; } }
        }

        public Camera enterEventCamera { get { return pointerCurrentRaycast.module == null ? null : pointerCurrentRaycast.module.eventCamera; } }

        public bool IsPointerMoving() { return delta.x * delta.x + delta.y * delta.y > 0f; }
    }

    public struct RaycastResult
    {
        GameObject target;

        public GameObject gameObject { get { return target; } set { target = value; } }
        public BaseRaycaster module;
        public float distance;
        public float index;
        public int depth;
        public int sortingLayer;
        public int sortingOrder;
        public Vector3 worldPosition;
        public Vector2 screenPosition;

        public void Clear() { this = default(RaycastResult); }
    }
}
