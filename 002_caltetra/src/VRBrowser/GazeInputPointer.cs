/*
 * Turns head gaze into pointer presses. A press fires when the user taps (mouse button 0) or
 * dwells on a clickable or draggable target for the wait time. A release follows once the dwell
 * passes the press time plus the release wait. The enter, stay and exit raycast callbacks keep the
 * target flags, dwell timer and hit distance current, and PointerPressed and PointerReleased read
 * that state. gazePressed and gazeReleased latch so that each dwell yields one press and one
 * release, until the pointer leaves or moves on a draggable target.
 */
using UnityEngine;

namespace VRBrowser {
    public class GazeInputPointer : RayInputPointer {
        public const float pointerWaitTimeDefault = 1.3f;
        /// <summary>
        /// Smallest move of the hit point, in world units, on a draggable target that restarts the
        /// dwell; smaller jitter keeps counting.
        /// </summary>
        public const float pointerMoveDeta = 0.06f;
        public float distanceScale;
        public bool useTouchToConfirm = true;
        public bool useWaitToConfirm = true;

        /// <summary>
        /// Distance from GazeOrigin to the current hit, or 4 when nothing is hit;
        /// GazeInputPointerGeneric uses it to place and scale the reticle.
        /// </summary>
        protected float distance = 4f;
        protected float pointerPressWaitTime = pointerWaitTimeDefault;
        protected float pointerReleaseWaitTime;
        protected float pointerEnterTime;
        protected float pointerStayTime;
        protected Vector3 lastPointerPos;
        protected bool isClickable;
        protected bool isDraggable;
        protected bool gazePressed;
        protected bool gazeReleased;
        protected float gazePressProgress;

        public Transform GazeOrigin {
            get;
            set;
        }

        //raycast enter
        public override void OnPointerEnter(GameObject targetObject, Vector3 intersectionPosition) {
            base.OnPointerEnter(targetObject, intersectionPosition);

            isClickable = CheckClickHandler(targetObject);
            isDraggable = CheckDragHandler(targetObject);

            if (GazeOrigin != null) {
                distance = (intersectionPosition - GazeOrigin.position).magnitude;
            }

            lastPointerPos = intersectionPosition;
            pointerEnterTime = Time.time;
            pointerStayTime = 0f;
            gazePressProgress = 0f;

            // Runs after the flags are set because it reads isDraggable, and picks the dwell time
            // from an IGazeResponder on the target.
            CheckPointerWaitTime(targetObject);
        }

        //raycast stay
        //如果不是drag或者click, 则时间无效，表示重置，不进行点击判断
        public override void OnPointerStay(GameObject targetObject, Vector3 intersectionPosition) {
            if (GazeOrigin != null) {
                distance = (intersectionPosition - GazeOrigin.position).magnitude;
            }

            isClickable = CheckClickHandler(targetObject);
            isDraggable = CheckDragHandler(targetObject);

            if (isClickable) {
                // Clickable targets keep accumulating dwell from entry, however far the hit point
                // moves across them.
                pointerStayTime = Time.time - pointerEnterTime;
            } else if(isDraggable) {
                // Example: moving the hit by 0.1 restarts the dwell and clears both latches, so a
                // new press can fire at the new spot; moving by 0.03 keeps counting.
                if ((lastPointerPos - intersectionPosition).magnitude >= pointerMoveDeta) {
                    lastPointerPos = intersectionPosition;
                    pointerEnterTime = Time.time;
                    pointerStayTime = 0f;
                    gazePressProgress = 0f;
                    gazePressed = false;
                    gazeReleased = false;
                } else {
                    pointerStayTime = Time.time - pointerEnterTime;
                }
            } else {
                // Neither clickable nor draggable: the timer restarts so no dwell click can build
                // up here.
                pointerEnterTime = Time.time;
                pointerStayTime = 0f;
            }

            if(!gazePressed) {
                if (isClickable || isDraggable) {
                    // Example: 0.65 s into a 1.3 s wait gives 0.5. After a press the value is left
                    // as PointerPressed set it.
                    gazePressProgress = useWaitToConfirm ? pointerStayTime / pointerPressWaitTime : 0f;
                }
            }
        }

        //raycast exit
        public override void OnPointerExit(GameObject targetObject) {
            base.OnPointerExit(targetObject);
            // Same no-hit distance as the field's initial value.
            distance = 4f;
            isClickable = false;
            isDraggable = false;
            pointerEnterTime = 0f;
            pointerStayTime = 0f;
            gazePressed = false;
            gazeReleased = false;

            gazePressProgress = 0f;
        }

        public override bool PointerPressed() {
            if (!isClickable && !isDraggable) {
                return false;
            }

            // Either path can trigger a press; with both options off this never returns true.
            if ((useTouchToConfirm && Input.GetMouseButtonDown(0))
                || (useWaitToConfirm && pointerStayTime >= pointerPressWaitTime)) {

                gazePressProgress = 1f;
                // The dwell condition stays true on later frames, but only the first of them
                // reports a press.
                if (!gazePressed) {
                    gazePressed = true;
                    return true;
                } else {
                    return false;
                }
            } else {
                return false;
            }
        }

        public override bool PointerReleased() {
            if (!isClickable && !isDraggable) {
                return false;
            }

            if ((useTouchToConfirm && Input.GetMouseButtonUp(0))
                || (useWaitToConfirm && pointerStayTime >= pointerPressWaitTime + pointerReleaseWaitTime)) {
                if (!gazeReleased) {
                    gazeReleased = true;
                    return true;
                } else {
                    return false;
                }
            } else {
                return false;
            }
        }

        void CheckPointerWaitTime(GameObject targetObject) {
            // Reset to the default first so a responder's time from an earlier target does not
            // carry over.
            pointerPressWaitTime = pointerWaitTimeDefault;
            if (targetObject != null) {
                IGazeResponder responder = targetObject.GetComponent<IGazeResponder>();
                if (responder != null) {
                    pointerPressWaitTime = responder.HoverClickTime();
                }
            }

            if (isDraggable) {
                pointerReleaseWaitTime = 0f;
            } else {
                pointerReleaseWaitTime = 0f;
            }
        }

    }

}
