using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace VRBrowser
{
    /// <summary>
    /// Input module on the InputController's object (with the EventSystem): each frame it casts the
    /// current pointer's ray through the raycasters (RayGraphicRaycaster reads the ray from the
    /// input config), reports enter, stay and exit to the pointer and the UI, and turns the
    /// pointer's press and release into pointer down, up, click and drag. InputController turns
    /// it on and off; the EventSystem's own activation of its module leaves that switch alone.
    /// </summary>
    public class RayInputModule : BaseInputModule
    {
        private RayInputPointer mCurrentInputPointer;
        private PointerEventData mPointerData;
        private GameObject mCurrentTarget;
        private Vector2 mLastPosition;
        private bool mActive;

        /// <summary>
        /// Swapping the pointer ends the old one's hover and press first.
        /// </summary>
        public RayInputPointer CurrentInputPointer
        {
            get { return mCurrentInputPointer; }
            set
            {
                if (mCurrentInputPointer != value)
                {
                    ClearPointer();
                    mCurrentInputPointer = value;
                }
            }
        }

        /// <summary>
        /// InputController's switch (CheckActiveRequires). These hide the base's, so the EventSystem
        /// activating its module through the base does not turn it on.
        /// </summary>
        public new void ActivateModule()
        {
            base.ActivateModule();
            mActive = true;
        }

        public new void DeactivateModule()
        {
            base.DeactivateModule();
            mActive = false;
            ClearPointer();
        }

        public override bool IsPointerOverGameObject(int pointerId)
        {
            return mPointerData != null && mPointerData.pointerEnter != null;
        }

        public override void Process()
        {
            if (!mActive || mCurrentInputPointer == null)
            {
                return;
            }

            if (mPointerData == null)
            {
                mPointerData = new PointerEventData(eventSystem);
                mLastPosition = Vector2.zero;
            }
            mPointerData.Reset();
            eventSystem.RaycastAll(mPointerData, m_RaycastResultCache);
            RaycastResult raycast = FindFirstRaycast(m_RaycastResultCache);
            m_RaycastResultCache.Clear();
            mPointerData.pointerCurrentRaycast = raycast;

            // The ray moves with the head or the controller, so the hit is projected to a screen
            // position, whose change drives the drag.
            RayGraphicRaycaster raycaster = raycast.module as RayGraphicRaycaster;
            if (raycaster != null)
            {
                mPointerData.position = raycaster.GetScreenPosition(raycast);
            }
            mPointerData.delta = mPointerData.position - mLastPosition;
            mLastPosition = mPointerData.position;

            // References, not Unity's null: a destroyed target still gets its exit.
            GameObject target = raycast.gameObject;
            if (!ReferenceEquals(target, mCurrentTarget))
            {
                if (!ReferenceEquals(mCurrentTarget, null))
                {
                    mCurrentInputPointer.OnPointerExit(mCurrentTarget);
                }
                mCurrentTarget = target;
                if (target != null)
                {
                    mCurrentInputPointer.OnPointerEnter(target, raycast.worldPosition);
                }
            }
            else if (target != null)
            {
                mCurrentInputPointer.OnPointerStay(target, raycast.worldPosition);
            }
            HandlePointerExitAndEnter(mPointerData, target);

            // Both are asked every frame: a dwell press releases in the same frame.
            bool pressed = mCurrentInputPointer.PointerPressed();
            bool released = mCurrentInputPointer.PointerReleased();
            if (pressed)
            {
                HandlePress(target);
            }
            HandleDrag();
            if (released)
            {
                HandleRelease(target);
            }
        }

        private void HandlePress(GameObject target)
        {
            PointerEventData data = mPointerData;
            data.pressPosition = data.position;
            data.pointerPressRaycast = data.pointerCurrentRaycast;
            data.eligibleForClick = true;
            data.delta = Vector2.zero;
            data.dragging = false;
            data.useDragThreshold = true;

            GameObject newPressed = ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerDownHandler)
                ?? ExecuteEvents.GetEventHandler<IPointerClickHandler>(target);
            data.clickCount = 1;
            data.clickTime = Time.unscaledTime;
            data.pointerPress = newPressed;
            data.rawPointerPress = target;
            data.pointerDrag = ExecuteEvents.GetEventHandler<IDragHandler>(target);
            if (data.pointerDrag != null)
            {
                ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.initializePotentialDrag);
            }
        }

        private void HandleDrag()
        {
            PointerEventData data = mPointerData;
            if (data.pointerDrag == null || !data.IsPointerMoving())
            {
                return;
            }
            if (!data.dragging)
            {
                ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.beginDragHandler);
                data.dragging = true;
            }
            // A drag cancels the press on another object.
            if (data.pointerPress != data.pointerDrag)
            {
                ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerUpHandler);
                data.eligibleForClick = false;
                data.pointerPress = null;
                data.rawPointerPress = null;
            }
            ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.dragHandler);
        }

        private void HandleRelease(GameObject target)
        {
            PointerEventData data = mPointerData;
            ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerUpHandler);

            // A click only when released over the object that took the press.
            GameObject clickHandler = ExecuteEvents.GetEventHandler<IPointerClickHandler>(target);
            if (data.pointerPress != null && data.pointerPress == clickHandler && data.eligibleForClick)
            {
                ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerClickHandler);
            }
            else if (data.pointerDrag != null && data.dragging)
            {
                ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.dropHandler);
            }

            data.eligibleForClick = false;
            data.pointerPress = null;
            data.rawPointerPress = null;
            if (data.pointerDrag != null && data.dragging)
            {
                ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.endDragHandler);
            }
            data.dragging = false;
            data.pointerDrag = null;
        }

        /// <summary>
        /// Ends the hover and any press or drag of the current pointer.
        /// </summary>
        private void ClearPointer()
        {
            if (!ReferenceEquals(mCurrentTarget, null) && mCurrentInputPointer != null)
            {
                mCurrentInputPointer.OnPointerExit(mCurrentTarget);
            }
            mCurrentTarget = null;
            if (mPointerData != null)
            {
                if (mPointerData.pointerPress != null || mPointerData.pointerDrag != null)
                {
                    HandleRelease(null);
                }
                HandlePointerExitAndEnter(mPointerData, null);
                mPointerData = null;
            }
        }
    }
}
