using UnityEngine;
using UnityEngine.EventSystems;

namespace VRBrowser
{
    /// <summary>
    /// A pointer that RayInputModule casts from: the module reports what its ray enters, stays on
    /// and leaves, and asks it each frame whether it was pressed or released.
    /// </summary>
    public abstract class RayInputPointer : MonoBehaviour, IInputPointer
    {
        protected bool isInteractive;

        public virtual void OnPointerEnter(GameObject targetObject, Vector3 intersectionPosition)
        {
        }

        public virtual void OnPointerStay(GameObject targetObject, Vector3 intersectionPosition)
        {
        }

        public virtual void OnPointerExit(GameObject targetObject)
        {
        }

        public virtual bool PointerPressed()
        {
            return false;
        }

        public virtual bool PointerReleased()
        {
            return false;
        }

        /// <summary>
        /// The ray the module casts; by default along this object's forward axis.
        /// </summary>
        public virtual Ray InpuptRay()
        {
            return new Ray(transform.position, transform.forward);
        }

        /// <summary>
        /// True when the object or a parent takes clicks.
        /// </summary>
        protected bool CheckClickHandler(GameObject targetObject)
        {
            return ExecuteEvents.GetEventHandler<IPointerClickHandler>(targetObject) != null;
        }

        /// <summary>
        /// True when the object or a parent takes drags.
        /// </summary>
        protected bool CheckDragHandler(GameObject targetObject)
        {
            return ExecuteEvents.GetEventHandler<IDragHandler>(targetObject) != null;
        }

        protected bool CheckInteractive(GameObject targetObject)
        {
            return CheckClickHandler(targetObject) || CheckDragHandler(targetObject);
        }
    }
}
